using NHibernate;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary> Data access class of InvoiceItemTax Entity. </summary>
    public class InvoiceItemTaxDao : ObjectDao<InvoiceItemTax>, IInvoiceItemTaxDao
    {

    }
   
}
