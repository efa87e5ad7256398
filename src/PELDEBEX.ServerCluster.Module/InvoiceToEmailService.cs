/*
 * Serves invoice-to-email link records by passing the injected DAO to the generic ObjectService
 * base, with nothing added.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceToEmailService : ObjectService<InvoiceToEmail>, IInvoiceToEmailService
    {
        public InvoiceToEmailService(IInvoiceToEmailDao invoiceToEmailDao)
            : base(invoiceToEmailDao)
        {

        }
    }
}
