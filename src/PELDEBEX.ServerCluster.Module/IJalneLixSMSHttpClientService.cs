/*
 * Contract that asynchronously supplies an HttpClient, with an optional forceRefresh flag that
 * defaults to false.
 */
using System.Net.Http;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSHttpClientService
    {
        Task<HttpClient> GetHttpClient(bool forceRefresh = false);
    }
}
