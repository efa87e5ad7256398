/*
 * Wires the generic SyncService for waybill package types keyed by long. The WordPress converter,
 * the JalneLix and WordPress entity services and the WordPress sync header service all go to the
 * base, which holds the sync logic.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillPackageTypeSyncService : SyncService<long, Module.WaybillPackageType, WordPressWaybillPackageType>, IWordPressWaybillPackageTypeSyncService
    {

        public WordPressWaybillPackageTypeSyncService(IWordPressWaybillPackageTypeConvertService syncEntityConvertService,
                                                      IWordPressSyncJalneLixWaybillPackageTypeService jalneLixEntityService,
                                                      IWordPressWaybillPackageTypeService externalEntityService,
                                                      IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService )
        {
        }
    }
}
