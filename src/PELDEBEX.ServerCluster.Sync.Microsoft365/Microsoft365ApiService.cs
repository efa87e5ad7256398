/*
 * Base class for Graph API services that look a token up by its id. A factory builds a token
 * provider for that id, and the provider's GraphServiceClient is handed out. This sits alongside
 * the token-based client inherited from the base class.
 */
using Microsoft.Graph;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public abstract class Microsoft365ApiService : Microsoft365BaseApiService
    {
        /// <summary>
        /// Fixed at 500 for derived services to use as a page-size cap.
        /// </summary>
        protected int MaxPageSize => 500;

        private IMicrosoft365AccountTokenProviderFactory microsoft365AccountTokenProviderFactory;

        protected Microsoft365ApiService(IMicrosoft365AccountTokenProviderFactory microsoft365AccountTokenProviderFactory, IMicrosoft365TokenRefreshService microsoft365TokenRefreshService) : base(microsoft365TokenRefreshService)
        {
            this.microsoft365AccountTokenProviderFactory = microsoft365AccountTokenProviderFactory;
        }

        protected async Task<GraphServiceClient> CreateGraphServiceClient(System.Guid microsoft365TokenId)
        {
            // Awaits the factory on every call; no client is cached here.
            IMicrosoft365AccountTokenProvider tokenProvider = await microsoft365AccountTokenProviderFactory.CreateTokenProvider(microsoft365TokenId);
            GraphServiceClient graphServiceClient = tokenProvider.GraphServiceClient;
            return graphServiceClient;
        }
    }
}
