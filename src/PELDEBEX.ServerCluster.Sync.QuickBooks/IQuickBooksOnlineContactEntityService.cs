/*
 * Online contact service that authorises from a QuickBooksOnlineConfig and can test a sync with a
 * token, consumer key and consumer secret, returning a TestResult synchronously.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksOnlineContactEntityService : IQuickBooksContactEntityService, IQuickBooksEntityService<QuickBooksCustomer>
    {
        Task Authorize(QuickBooksOnlineConfig config);

        TestResult TestQuickBooksOnlineSync(QuickBooksOnlineToken quickBooksOnlineToken, string consumerKey, string consumerSecret);
    }
}
