/*
 * Connects the product pieces to the generic sync engine: the InvoiceProduct converter, the local
 * product service, the WordPress product service and the header service. The base class runs the
 * sync, and this class adds no behaviour.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProductSyncService
        : SyncService<long, InvoiceProduct, WordPressProduct>, IWordPressProductSyncService
    {
        public WordPressProductSyncService(
            IWordPressInvoiceProductConvertService syncEntityConvertService,
            IWordPressSyncJalneLixInvoiceProductService jalneLixEntityService,
            IWordPressProductService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService,
            jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
