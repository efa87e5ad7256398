/*
 * Asynchronously yields an authentication URL for a state value, and a token string for an access
 * code.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Google
{
    public interface IGoogleAuthService
    {
        Task<string> GetAuthenticationUrl(string state);
        Task<string> GetToken(string accessCode);
    }
}
