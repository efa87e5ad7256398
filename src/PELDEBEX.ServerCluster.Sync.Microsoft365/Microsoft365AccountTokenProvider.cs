/*
 * Wraps a Microsoft Graph client that authenticates every request with access tokens drawn from a
 * Microsoft365AccessTokenProvider bound to one stored token id.
 */
using Microsoft.Graph;
using Microsoft.Kiota.Abstractions.Authentication;
using System;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountTokenProvider : IMicrosoft365AccountTokenProvider
    {
        private readonly GraphServiceClient _graphServiceClient;

        public Microsoft365AccountTokenProvider(
            IMicrosoft365TokenRefreshService microsoft365TokenRefreshService,
            ISyncAccountService syncAccountService,
            Guid microsoft365TokenId, string graphAddress)
        {
            var microsoft365AccessTokenProvider = new Microsoft365AccessTokenProvider(
                microsoft365TokenRefreshService,
                syncAccountService,
                microsoft365TokenId);
            // The bearer provider asks the token provider for a token on each request, so
            // refreshes happen without the caller's involvement.
            var provider = new BaseBearerTokenAuthenticationProvider(microsoft365AccessTokenProvider);
            // The client sends requests to graphAddress through the default Graph handler
            // pipeline, which ends in a plain HttpClientHandler.
            _graphServiceClient = new GraphServiceClient(GraphClientFactory.Create(finalHandler: new System.Net.Http.HttpClientHandler()), provider, graphAddress);
        }

        public GraphServiceClient GraphServiceClient => _graphServiceClient;
    }
}
