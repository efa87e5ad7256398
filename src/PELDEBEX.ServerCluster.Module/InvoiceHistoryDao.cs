using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceHistory Entity. </summary>
    public class InvoiceHistoryDao : ObjectHistoryDao<InvoiceHistory>, IInvoiceHistoryDao
    {
    }
}
