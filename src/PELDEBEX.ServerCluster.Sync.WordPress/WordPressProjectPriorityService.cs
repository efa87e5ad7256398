/*
 * Adapts the generic WordPress entity service to project priorities by filling in the
 * type-specific hooks the base class asks for. The constructor forwards all five dependencies
 * unchanged, with the JalneLix project priority service as the local store. The overrides pick the
 * priority form id from the WordPress config, read and write the priority-specific last-sync time
 * in the sync cache config, and copy the entry's name onto the local record.
 */
using System;

using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class
        WordPressProjectPriorityService : WordPressEntityService<WordPressProjectPriority, JalneLixWordPressProjectPriority>,
        IWordPressProjectPriorityService
    {
        public WordPressProjectPriorityService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressProjectPriorityService jalneLixWordPressProjectPriorityService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(
            wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressProjectPriorityService,
            syncCacheTimeConfigDao,
            wordPressUserPairService)
        {

        }

        /// <summary>
        /// Returns false for project priorities; how the base class acts on this flag is decided
        /// there.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only the name is copied; the userId argument is not used.
        /// </summary>
        protected override void SetExtraProperties(
            JalneLixWordPressProjectPriority jalneLixWordPressEntity,
            WordPressProjectPriority wordPressEntity,
            Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Writes only the priority field, so the last-sync times of other entity types in the same
        /// config stay untouched.
        /// </summary>
        protected override void SetSyncTimestamp(
            SyncCacheTimeConfig syncCacheTimeConfig,
            DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressProjectPriorityLastSyncedDateTime = timestamp;
        }

        /// <summary>
        /// Reads back the same field that SetSyncTimestamp writes.
        /// </summary>
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressProjectPriorityLastSyncedDateTime;
        }

        /// <summary>
        /// Selects which WordPress form holds project priorities.
        /// </summary>
        protected override Int32 GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ProjectPriorityFormId;
        }
    }
}
