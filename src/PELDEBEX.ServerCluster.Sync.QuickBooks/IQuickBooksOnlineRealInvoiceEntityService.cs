/*
 * Online service for an Intuit Invoice wrapped in BaseQuickBooksEntity, with Authorize and header
 * loaders by modification time or by ids that return QuickBooksInvoiceHeader lists.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Intuit.Ipp.Data;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksOnlineRealInvoiceEntityService : IQuickBooksEntityService<BaseQuickBooksEntity<Invoice>>
    {
        Task Authorize(QuickBooksOnlineConfig config);

        Task<IList<QuickBooksInvoiceHeader>> LoadAllHeaders(System.DateTime modifiedAfter);

        Task<IList<QuickBooksInvoiceHeader>> LoadAllHeaders(IList<string> entityIds);
    }
}
