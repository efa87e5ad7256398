/*
 * Serves invoice-to-contact history records by passing the injected history DAO to the generic
 * ObjectHistoryService base, adding no behaviour of its own.
 */
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceToContactHistoryService : ObjectHistoryService<InvoiceToContactHistory>, IInvoiceToContactHistoryService
    {
        public InvoiceToContactHistoryService(IInvoiceToContactHistoryDao invoiceToContactHistoryDao)
            : base(invoiceToContactHistoryDao)
        {

        }
    }
}
