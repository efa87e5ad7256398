/*
 * Waybill sync service that wires the waybill convert, JalneLix, WordPress entity and header
 * services into the generic sync service, which holds all of the sync logic.
 */
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillSyncService: SyncService<long, Waybill,WordPressWaybill>,IWordPressWaybillSyncService
    {
        public WordPressWaybillSyncService(IWordPressSyncWaybillConvertService syncEntityConvertService, IWordPressSyncJalneLixWaybillService jalneLixEntityService, IWordPressWaybillService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
