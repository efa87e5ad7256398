using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceNumber Entity. </summary>
    public class InvoiceNumberDao : ObjectDao<InvoiceNumber>, IInvoiceNumberDao
    {
    }
}
