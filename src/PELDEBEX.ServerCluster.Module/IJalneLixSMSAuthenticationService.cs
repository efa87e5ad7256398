/*
 * Contract for logging in with an access key and secret, getting an access token, and attaching
 * access tokens to an HttpClient.
 */
using System.Net.Http;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSAuthenticationService
    {
        Task<JalneLixSMSToken> Login(string accessKey, string accessSecret);

        Task<JalneLixSMSToken> GetAccessToken(JalneLixSMSToken token, bool forceRefresh = false);

        void AddAuthenticationToHttpClient(HttpClient httpClient, string accessToken);
    }
}
