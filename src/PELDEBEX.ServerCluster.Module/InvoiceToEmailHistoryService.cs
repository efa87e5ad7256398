/*
 * Serves invoice-to-email history records by passing the injected history DAO to the generic
 * ObjectHistoryService base, with nothing added.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceToEmailHistoryService : ObjectHistoryService<InvoiceToEmailHistory>, IInvoiceToEmailHistoryService
    {
        public InvoiceToEmailHistoryService(IInvoiceToEmailHistoryDao invoiceToEmailHistoryDao)
            : base(invoiceToEmailHistoryDao)
        {

        }
    }
}
