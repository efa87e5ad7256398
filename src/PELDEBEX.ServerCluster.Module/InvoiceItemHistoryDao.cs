using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceItemHistory Entity. </summary>
    public class InvoiceItemHistoryDao : ObjectHistoryDao<InvoiceItemHistory>, IInvoiceItemHistoryDao
    {
    }
}
