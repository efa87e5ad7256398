/*
 * Online invoice product service that authorises asynchronously from a QuickBooksOnlineConfig.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksInvoiceProductEntityServiceOnline : IQuickBooksInvoiceProductEntityService
    {
        Task Authorize(QuickBooksOnlineConfig config);
    }
}
