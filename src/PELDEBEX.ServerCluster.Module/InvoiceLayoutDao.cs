using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceLayout Entity. </summary>
    public class InvoiceLayoutDao : ObjectDao<InvoiceLayout>, IInvoiceLayoutDao
    {
    }
}
