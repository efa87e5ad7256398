/*
 * Binds the generic SyncService to invoices, pairing JalneLix InvoiceBase records with WordPress
 * invoices through the given convert, entity and header services; the base class holds all the
 * sync logic.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceSyncService : SyncService<long, InvoiceBase, WordPressInvoice>, IWordPressInvoiceSyncService
{
    public WordPressInvoiceSyncService(IWordPressInvoiceConvertService syncEntityConvertService, IWordPressSyncJalneLixInvoiceService jalneLixEntityService, IWordPressInvoiceService externalEntityService,
        IWordPressSyncHeaderService wordPressSyncHeaderService) 
        : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
    {
    }
}
