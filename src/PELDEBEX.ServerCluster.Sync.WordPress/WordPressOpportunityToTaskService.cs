/*
 * Fills in the link-specific hooks of the generic WordPress entity service. These hooks set which
 * form holds links, which cache field stores their last sync time, and which fields are copied
 * onto JalneLix's stored copy. Everything else, including the API and user pairing services taken
 * by the constructor, is handed to the base class.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToTaskService :
        WordPressEntityService<WordPressOpportunityToTask, JalneLixWordPressOpportunityToTask>,
        IWordPressOpportunityToTaskService
    {
        public WordPressOpportunityToTaskService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressOpportunityToTaskService jalneLixWordPressOpportunityToTaskService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(
                wordPressApiService,
                wordPressApiAnalyzerService,
                jalneLixWordPressOpportunityToTaskService,
                syncCacheTimeConfigDao,
                wordPressUserPairService)
        {

        }

        /// <summary>
        /// Constant false for links, whatever the base class makes of it.
        /// </summary>
        protected override bool CheckCreatedBy
        {
            get { return false; }
        }

        /// <summary>
        /// Copies the numeric WordPress ids as they are, without mapping them to Guids; userId is
        /// not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressOpportunityToTask jalneLixWordPressEntity,
            WordPressOpportunityToTask wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.OpportunityId = wordPressEntity.OpportunityId;
            jalneLixWordPressEntity.TaskId = wordPressEntity.TaskId;
        }
        /// <summary>
        /// Writes the same cache field that GetTimestamp reads, so a time stored here is what
        /// GetTimestamp returns afterwards; other entity types use their own fields.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityToTaskLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityToTaskLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityToTaskFormId;
        }
    }
}
