using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of JalneLixInvoice Entity. </summary>
    public class JalneLixInvoiceDao : ObjectDao<JalneLixInvoice>, IJalneLixInvoiceDao
    {
    }
}
