/*
 * Asynchronously supplies a token; forceRefresh is optional and defaults to false.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSTokenService
    {
        Task<JalneLixSMSToken> GetToken(bool forceRefresh = false);
    }
}
