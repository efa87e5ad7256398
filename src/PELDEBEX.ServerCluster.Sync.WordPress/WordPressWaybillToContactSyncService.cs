/*
 * Wires the generic SyncService for waybill-to-contact links with long keys, pairing the JalneLix
 * WaybillToContact entity with WordPressWaybillToContact. It adds no logic; conversion, both
 * entity services and header handling are injected into the base.
 */
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillToContactSyncService : SyncService<long, WaybillToContact, WordPressWaybillToContact>, IWordPressWaybillToContactSyncService
    {
        public WordPressWaybillToContactSyncService(
            IWordPressSyncWaybillToContactConvertService syncEntityConvertService,
            IWordPressSyncJalneLixWaybillToContactService jalneLixEntityService,
            IWordPressWaybillToContactService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService
        ) : base(
            syncEntityConvertService,
            jalneLixEntityService,
            externalEntityService,
            wordPressSyncHeaderService
        )
        {
        }
    }
}
