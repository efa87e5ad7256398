/*
 * Local invoice discount access for WordPress sync, gained entirely by handing the injected
 * discount service to the generic base.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixInvoiceDiscountService : WordPressSyncJalneLixEntityService<InvoiceDiscount>, IWordPressSyncJalneLixInvoiceDiscountService
{
    public WordPressSyncJalneLixInvoiceDiscountService(IInvoiceDiscountService invoiceDiscountService) : base(invoiceDiscountService)
    {
    }
}
