using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoicePaymentHistory Entity. </summary>
    public class InvoicePaymentHistoryDao : ObjectHistoryDao<InvoicePaymentHistory>, IInvoicePaymentHistoryDao
    {
    }
}
