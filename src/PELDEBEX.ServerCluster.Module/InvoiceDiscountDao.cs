using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceDiscount Entity. </summary>
    public class InvoiceDiscountDao : ObjectDao<InvoiceDiscount>, IInvoiceDiscountDao
    {
    }
}
