/*
 * Two-way invoice payment-method sync keyed by long ids, built entirely on the generic sync
 * service. The constructor wires the convert service, the local payment-method service, the
 * WordPress-side service and the shared header service into the base.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoicePaymentMethodSyncService : SyncService<long, InvoicePaymentMethod, WordPressInvoicePaymentMethod>, IWordPressInvoicePaymentMethodSyncService
{
    public WordPressInvoicePaymentMethodSyncService(
        IWordPressInvoicePaymentMethodConvertService syncEntityConvertService,
        IWordPressSyncJalneLixInvoicePaymentMethodService jalneLixEntityService,
        IWordPressInvoicePaymentMethodService externalEntityService,
        IWordPressSyncHeaderService wordPressSyncHeaderService)
        : base(
            syncEntityConvertService,
            jalneLixEntityService,
            externalEntityService,
            wordPressSyncHeaderService)
    {
    }
}
