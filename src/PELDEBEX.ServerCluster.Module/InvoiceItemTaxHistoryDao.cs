using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of InvoiceItemTaxHistory Entity. </summary>
    public class InvoiceItemTaxHistoryDao : ObjectHistoryDao<InvoiceItemTaxHistory>, IInvoiceItemTaxHistoryDao
    {
    }
}
