/*
 * Provides invoice product history records through the generic history service, which receives the
 * injected data-access object from this constructor.
 */
using NHibernate;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceProductHistoryService : ObjectHistoryService<InvoiceProductHistory>, IInvoiceProductHistoryService
    {
        public InvoiceProductHistoryService(IInvoiceProductHistoryDao invoiceProductHistoryDao) 
            : base(invoiceProductHistoryDao)
        {
        }
    }
}
