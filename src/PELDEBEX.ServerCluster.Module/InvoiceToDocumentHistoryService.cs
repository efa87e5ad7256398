/*
 * Serves invoice-to-document history records by passing the injected history DAO to the generic
 * ObjectHistoryService base, with nothing added.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceToDocumentHistoryService : ObjectHistoryService<InvoiceToDocumentHistory>, IInvoiceToDocumentHistoryService
    {
        public InvoiceToDocumentHistoryService(IInvoiceToDocumentHistoryDao invoiceToDocumentHistoryDao)
            : base(invoiceToDocumentHistoryDao)
        {

        }
    }
}
