/*
 * Wires the generic SyncService for waybill service types keyed by long. The WordPress converter,
 * the JalneLix and WordPress entity services and the WordPress sync header service are all handed
 * to the base, which holds the sync logic.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillServiceTypeSyncService : SyncService<long, Module.WaybillServiceType, WordPressWaybillServiceType>, IWordPressWaybillServiceTypeSyncService
    {
        public WordPressWaybillServiceTypeSyncService( IWordPressWaybillServiceTypeConvertService syncEntityConvertService,
                                                       IWordPressSyncJalneLixWaybillServiceTypeService jalneLixEntityService,
                                                       IWordPressWaybillServiceTypeService externalEntityService,
                                                       IWordPressSyncHeaderService wordPressSyncHeaderService )
            : base( syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService )
        {
        }
    }
}
