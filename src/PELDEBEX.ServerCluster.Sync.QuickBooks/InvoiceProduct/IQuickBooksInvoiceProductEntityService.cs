/*
 * Invoice product service in the InvoiceProduct namespace, a separate type from the same-named one
 * above, with a single LoadAll by modification time and a ServiceContext.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Intuit.Ipp.Core;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.InvoiceProduct
{
    public interface IQuickBooksInvoiceProductEntityService : IQuickBooksEntityService<QuickBooksInvoiceProduct>
    {
        Task<IList<QuickBooksInvoiceProductSyncHeader>> LoadAll(System.DateTime modifiedAfter);

        ServiceContext ServiceContext { get; }
    }
}
