/*
 * Specialises the generic WordPress entity service for waybill service types. The base receives
 * the API, analyzer, JalneLix link service, sync time config DAO and user pair service, and calls
 * these overrides for the per-type details. Each override touches one type-specific member: the
 * Name copy, the service type last-synced field, or the service type form id.
 */
using System;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillServiceTypeService : WordPressEntityService<WordPressWaybillServiceType, JalneLixWordPressWaybillServiceType>, IWordPressWaybillServiceTypeService
    {
        public WordPressWaybillServiceTypeService( IWordPressApiService wordPressApiService,
                                                   IWordPressApiAnalyzerService wordPressApiAnalyzerService,
                                                   IJalneLixWordPressWaybillServiceTypeService jalneLixWordPressWaybillServiceTypeService,
                                                   ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService )
            : base( wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressWaybillServiceTypeService, syncCacheTimeConfigDao, wordPressUserPairService )
        {
        }

        /// <summary>
        /// Turns off the base class's created-by check for this type.
        /// </summary>
        protected override Boolean CheckCreatedBy => false;

        /// <summary>
        /// Copies only Name; userId is unused.
        /// </summary>
        protected override void SetExtraProperties( JalneLixWordPressWaybillServiceType jalneLixWordPressEntity, WordPressWaybillServiceType wordPressEntity, Guid userId )
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Writes the same field that GetTimestamp reads, so a stored time is read back unchanged.
        /// </summary>
        protected override void SetSyncTimestamp( SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp )
        {
            syncCacheTimeConfig.WordPressWaybillServiceTypeLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp( SyncCacheTimeConfig syncCacheTimeConfig )
        {
            return syncCacheTimeConfig.WordPressWaybillServiceTypeLastSyncedDateTime;
        }

        protected override Int32 GetFormId( WordPressConfig wordPressConfig )
        {
            return wordPressConfig.WaybillServiceTypeFormId;
        }
    }
}
