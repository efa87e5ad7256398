using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of JalneLixInvoiceHistory Entity. </summary>
    public class JalneLixInvoiceHistoryDao : ObjectHistoryDao<JalneLixInvoiceHistory>, IJalneLixInvoiceHistoryDao
    {
    }
}
