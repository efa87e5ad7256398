/*
 * Adapts the generic WordPress entity service to waybill statuses, with the base doing the API and
 * storage work it is given. The overrides choose the form id from configuration and the sync
 * timestamp field. They also limit the extra data copied onto the stored record to the name, and
 * answer false to the base's created-by flag.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;

    using PELDEBEX.ServerCluster.Module;

    public class WordPressWaybillStatusService : WordPressEntityService<WordPressWaybillStatus, JalneLixWordPressWaybillStatus>, IWordPressWaybillStatusService
    {
        public WordPressWaybillStatusService( IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressWaybillStatusService jalneLixWordPressWaybillStatusService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService ) : base(
            wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressWaybillStatusService,
            syncCacheTimeConfigDao,
            wordPressUserPairService )
        {
        }

        protected override bool CheckCreatedBy => false;

        protected override void SetExtraProperties( JalneLixWordPressWaybillStatus jalneLixWordPressEntity, WordPressWaybillStatus wordPressEntity, Guid userId )
        {
            // Only Name is copied onto the stored record, and userId is not used.
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        protected override void SetSyncTimestamp( SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp )
        {
            // This setter and GetTimestamp below must use the same field,
            // WordPressWaybillStatusLastSyncedDateTime, so that the time stored after a sync is
            // the one read back later.
            syncCacheTimeConfig.WordPressWaybillStatusLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp( SyncCacheTimeConfig syncCacheTimeConfig )
        {
            return syncCacheTimeConfig.WordPressWaybillStatusLastSyncedDateTime;
        }

        protected override int GetFormId( Sync.WordPressConfig wordPressConfig )
        {
            // The form id is taken from WaybillStatusFormId of the supplied WordPress
            // configuration.
            return wordPressConfig.WaybillStatusFormId;
        }
    }
}
