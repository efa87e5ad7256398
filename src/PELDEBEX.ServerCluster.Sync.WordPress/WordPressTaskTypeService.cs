/*
 * Specializes the WordPress entity service for task types by filling in the type-specific hooks.
 * The form id comes from TaskTypeFormId in the WordPress config. Only Name is copied from the
 * WordPress entity onto the JalneLix record. The last-sync time is kept in the
 * WordPressTaskTypeLastSyncedDateTime field of the shared SyncCacheTimeConfig.
 */
using System;
using PELDEBEX.ServerCluster.Module;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskTypeService : WordPressEntityService<WordPressTaskType, JalneLixWordPressTaskType>, IWordPressTaskTypeService
    {

        public WordPressTaskTypeService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressTaskTypeService jalneLixWordPressTaskTypeService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTaskTypeService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Returns false for task types, so anything the base class guards with this flag is
        /// switched off here.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// The userId is not used; the Name is copied as is, including null.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTaskType jalneLixWordPressEntity, WordPressTaskType wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Writes the same field that GetTimestamp reads, so a stored time is the one returned on
        /// the next sync.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskTypeLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskTypeLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskTypeFormId;
        }
    }
}
