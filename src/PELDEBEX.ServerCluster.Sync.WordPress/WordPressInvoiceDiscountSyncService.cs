/*
 * Two-way invoice discount sync keyed by long ids, built entirely on the generic sync service. The
 * constructor wires the convert service, the local discount service, the WordPress-side service
 * and the shared header service into the base.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceDiscountSyncService : SyncService<long, InvoiceDiscount, WordPressInvoiceDiscount>, IWordPressInvoiceDiscountSyncService
{
    public WordPressInvoiceDiscountSyncService(
        IWordPressInvoiceDiscountConvertService syncEntityConvertService,
        IWordPressSyncJalneLixInvoiceDiscountService jalneLixEntityService,
        IWordPressInvoiceDiscountService externalEntityService,
        IWordPressSyncHeaderService wordPressSyncHeaderService)
        : base(
            syncEntityConvertService,
            jalneLixEntityService,
            externalEntityService,
            wordPressSyncHeaderService)
    {
    }
}
