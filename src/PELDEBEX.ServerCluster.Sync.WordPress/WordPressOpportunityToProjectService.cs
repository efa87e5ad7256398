/*
 * Specialises the generic WordPress entity service for opportunity-to-project links by filling in
 * the hooks its base leaves open. These hooks pick the form that holds the entries and the
 * sync-time config field that stores their last sync. They also copy the link-specific fields onto
 * the JalneLix-side record. All other work, including the API calls, is done by
 * WordPressEntityService.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToProjectService :
        WordPressEntityService<WordPressOpportunityToProject, JalneLixWordPressOpportunityToProject>,
        IWordPressOpportunityToProjectService
    {
        public WordPressOpportunityToProjectService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressOpportunityToProjectService jalneLixWordPressOpportunityToProjectService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressOpportunityToProjectService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Turns off the base class's created-by check for this entity.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies both external IDs onto the stored record; the user ID is not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressOpportunityToProject jalneLixWordPressEntity, WordPressOpportunityToProject wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.OpportunityId = wordPressEntity.OpportunityId;
            jalneLixWordPressEntity.ProjectId = wordPressEntity.ProjectId;
        }

        /// <summary>
        /// Writes the same config field that GetTimestamp reads.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityToProjectLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityToProjectLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityToProjectFormId;
        }
    }
}
