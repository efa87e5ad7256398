/*
 * Specializes the generic WordPress entity service for project statuses. The constructor forwards
 * its five dependencies unchanged and uses the JalneLix project status service as the local store.
 * The overrides supply the status form id and the status-specific last-sync field of the sync
 * cache config, and copy the name onto the local record.
 */
using System;

using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class
        WordPressProjectStatusService : WordPressEntityService<WordPressProjectStatus, JalneLixWordPressProjectStatus>,
        IWordPressProjectStatusService
    {
        public WordPressProjectStatusService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressProjectStatusService jalneLixWordPressProjectStatusService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(
            wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressProjectStatusService,
            syncCacheTimeConfigDao,
            wordPressUserPairService)
        {

        }

        /// <summary>
        /// Returns false for project statuses; how the base class reacts is decided there.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies just the name; userId is not used.
        /// </summary>
        protected override void SetExtraProperties(
            JalneLixWordPressProjectStatus jalneLixWordPressEntity,
            WordPressProjectStatus wordPressEntity,
            Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Touches only the status last-sync field, leaving the times of other entity types in the
        /// config unchanged.
        /// </summary>
        protected override void SetSyncTimestamp(
            SyncCacheTimeConfig syncCacheTimeConfig,
            DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressProjectStatusLastSyncedDateTime = timestamp;
        }

        /// <summary>
        /// Returns the field that SetSyncTimestamp writes, so the two stay paired.
        /// </summary>
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressProjectStatusLastSyncedDateTime;
        }

        /// <summary>
        /// Picks the WordPress form that holds project statuses.
        /// </summary>
        protected override Int32 GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ProjectStatusFormId;
        }
    }
}
