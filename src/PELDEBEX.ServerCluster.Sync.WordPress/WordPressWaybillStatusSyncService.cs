/*
 * Wires waybill status sync into the generic SyncService using long external ids. The converter,
 * the JalneLix waybill status service, the WordPress waybill status service and the WordPress sync
 * header service are passed straight to the base constructor. The class adds no behaviour of its
 * own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Module;

    public class WordPressWaybillStatusSyncService :
        SyncService<long, WaybillStatus, WordPressWaybillStatus>,
        IWordPressWaybillStatusSyncService
    {
        public WordPressWaybillStatusSyncService( IWordPressWaybillStatusConvertService syncEntityConvertService,
            IWordPressSyncJalneLixWaybillStatusService jalneLixEntityService,
            IWordPressWaybillStatusService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService ) : base(
            syncEntityConvertService,
            jalneLixEntityService,
            externalEntityService,
            wordPressSyncHeaderService )
        {
        }
    }
}
