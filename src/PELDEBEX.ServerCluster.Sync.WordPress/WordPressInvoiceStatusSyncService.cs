/*
 * Assembles invoice status sync from the generic SyncService. The converter, the JalneLix-side
 * InvoiceStatus service, the WordPress-side invoice status service and the shared WordPress header
 * service are handed to the base, and the class adds no members of its own.
 */
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceStatusSyncService : ISyncService
    {
    }

    public class WordPressInvoiceStatusSyncService : SyncService<long, InvoiceStatus, WordPressInvoiceStatus>, IWordPressInvoiceStatusSyncService
    {
        public WordPressInvoiceStatusSyncService(
            IWordPressInvoiceStatusConvertService syncEntityConvertService,
            IWordPressSyncJalneLixInvoiceStatusService jalneLixEntityService,
            IWordPressInvoiceStatusService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(
                  syncEntityConvertService,
                  jalneLixEntityService,
                  externalEntityService,
                  wordPressSyncHeaderService)
        {
        }
    }
}
