using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceLayoutHistory Entity. </summary>
    public class InvoiceLayoutHistoryDao : ObjectHistoryDao<InvoiceLayoutHistory>, IInvoiceLayoutHistoryDao
    {
    }
}
