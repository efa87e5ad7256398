/*
 * Invoice product service that loads QuickBooksInvoiceProductSyncHeader lists by modification time
 * or by an id list, and exposes the Intuit ServiceContext.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Intuit.Ipp.Core;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksInvoiceProductEntityService : IQuickBooksEntityService<QuickBooksInvoiceProduct>
    {
        Task<IList<QuickBooksInvoiceProductSyncHeader>> LoadAllHeaders(System.DateTime modifiedAfter);

        Task<IList<QuickBooksInvoiceProductSyncHeader>> LoadAllHeaders(IList<string> entityIds);
        
        ServiceContext ServiceContext { get; }
    }
}
