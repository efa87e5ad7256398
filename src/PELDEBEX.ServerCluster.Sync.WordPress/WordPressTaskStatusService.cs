/*
 * Specialises the generic WordPressEntityService for task statuses by filling in the hooks the
 * base calls. These hooks choose the form id from WordPressConfig and the SyncCacheTimeConfig
 * field that holds the last sync time. They also choose which WordPress fields are copied onto the
 * local JalneLix copy, while the base does the remaining work with the services passed to its
 * constructor.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Moves task statuses between the WordPress form and their local JalneLix copy, recording when
    /// they were last synced.
    /// </summary>
    public class WordPressTaskStatusService : WordPressEntityService<WordPressTaskStatus, JalneLixWordPressTaskStatus>, IWordPressTaskStatusService
    {
        public WordPressTaskStatusService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTaskStatusService jalneLixWordPressTaskStatusService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTaskStatusService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only Name is copied here and userId is not used. Name is also the field
        /// WordPressTaskStatusHeaderService builds its matching key from.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTaskStatus jalneLixWordPressEntity, WordPressTaskStatus wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Must write the same field that GetTimestamp reads, so that the time stored by one is the
        /// time the other returns.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskStatusLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskStatusLastSyncedDateTime;
        }

        /// <summary>
        /// Selects the WordPress form that holds task statuses.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskStatusFormId;
        }
    }
}
