/*
 * Adapts the JalneLix invoice base service for the WordPress sync; the base class supplies all
 * behavior, and this class only fixes InvoiceBase as the entity type.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixInvoiceService : WordPressSyncJalneLixEntityService<InvoiceBase>, IWordPressSyncJalneLixInvoiceService
{
    public WordPressSyncJalneLixInvoiceService(IInvoiceBaseService invoiceBaseService) : base(invoiceBaseService)
    {
    }
}
