/*
 * Online invoice service with an asynchronous Authorize and a synchronous FindOrAdd that returns a
 * TaxCode for the one passed in.
 */
using System.Threading.Tasks;
using Intuit.Ipp.Data;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksOnlineInvoiceEntityService : IQuickBooksInvoiceEntityService, IQuickBooksEntityService<QuickBooksInvoice>
    {
        Task Authorize(QuickBooksOnlineConfig config);

        TaxCode FindOrAdd(TaxCode taxCode);
    }
}
