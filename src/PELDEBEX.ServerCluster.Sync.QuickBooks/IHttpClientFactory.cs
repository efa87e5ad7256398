/*
 * Asynchronously builds an HttpClient set up from a QuickBooksDesktopConfig.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IHttpClientFactory
    {
        Task<HttpClient> BuildHttpClient(QuickBooksDesktopConfig quickBooksDesktopConfig);
    }
}
