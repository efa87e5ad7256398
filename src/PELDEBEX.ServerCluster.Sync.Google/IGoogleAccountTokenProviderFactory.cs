/*
 * Asynchronously creates a token provider for the Google token identified by a Guid.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Google
{
    public interface IGoogleAccountTokenProviderFactory
    {
        Task<IGoogleAccountTokenProvider> CreateTokenProvider(System.Guid googleTokenId);
    }
}
