/*
 * Configures the generic WordPressEntityService for task priorities. It passes the five
 * dependencies through unchanged and supplies the task-priority specifics: no created-by check,
 * the Name copied onto the stored link record, the last-sync time kept in
 * SyncCacheTimeConfig.WordPressTaskPriorityLastSyncedDateTime, and the form id taken from
 * WordPressConfig.TaskPriorityFormId.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskPriorityService : WordPressEntityService<WordPressTaskPriority, JalneLixWordPressTaskPriority>, IWordPressTaskPriorityService
    {
        public WordPressTaskPriorityService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTaskPriorityService jalneLixWordPressTaskPriorityService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(
                wordPressApiService,
                wordPressApiAnalyzerService,
                jalneLixWordPressTaskPriorityService,
                syncCacheTimeConfigDao,
                wordPressUserPairService)
        {
        }

        /// <summary>
        /// Returns false, turning the created-by check off for this entity.
        /// </summary>
        protected override bool CheckCreatedBy
        {
            get { return false; }
        }

        protected override void SetExtraProperties(JalneLixWordPressTaskPriority jalneLixWordPressEntity,
            WordPressTaskPriority wordPressEntity, Guid userId)
        {
            // Only Name is copied, and userId is not used here.
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Writes the same field that GetTimestamp reads, so a stored timestamp is exactly what the
        /// next GetTimestamp returns.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskPriorityLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskPriorityLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskPriorityFormId;
        }
    }
}
