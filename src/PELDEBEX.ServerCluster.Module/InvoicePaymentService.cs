/*
 * Exposes invoice payments through the generic object service, handing the injected data-access
 * object to its base class.
 */
using NHibernate;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoicePaymentService : ObjectService<InvoicePayment>, IInvoicePaymentService
    {
        public InvoicePaymentService(IInvoicePaymentDao invoicePaymentDao) : base(invoicePaymentDao)
        {
        }
    }
}
