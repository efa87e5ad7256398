using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceDiscountHistory Entity. </summary>
    public class InvoiceDiscountHistoryDao : ObjectHistoryDao<InvoiceDiscountHistory>, IInvoiceDiscountHistoryDao
    {
    }
}
