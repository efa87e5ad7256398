/*
 * Serves invoice-to-document link records by passing the injected DAO to the generic ObjectService
 * base, with nothing added.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceToDocumentService : ObjectService<InvoiceToDocument>, IInvoiceToDocumentService
    {
        public InvoiceToDocumentService(IInvoiceToDocumentDao invoiceToDocumentDao)
            : base(invoiceToDocumentDao)
        {

        }
    }
}
