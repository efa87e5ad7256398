using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoicePayment Entity. </summary>
    public class InvoicePaymentDao : ObjectDao<InvoicePayment>, IInvoicePaymentDao
    {
    }
}
