/*
 * Online variant of the InvoiceProduct-namespace service, authorised from a
 * QuickBooksOnlineConfig.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.InvoiceProduct
{
    public interface IQuickBooksInvoiceProductEntityServiceOnline : IQuickBooksInvoiceProductEntityService
    {
        Task Authorize(QuickBooksOnlineConfig config);
    }
}
