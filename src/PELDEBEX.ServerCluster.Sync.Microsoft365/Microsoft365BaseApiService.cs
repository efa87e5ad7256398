/*
 * Builds GraphServiceClients that authenticate with a stored Microsoft365Token. When the access
 * token is no longer valid, it is refreshed through the injected refresh service before being
 * used.
 */
using Microsoft.Graph;
using Microsoft.Kiota.Abstractions.Authentication;
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public abstract class Microsoft365BaseApiService
    {
        private IMicrosoft365TokenRefreshService microsoft365TokenRefreshService;

        protected Microsoft365BaseApiService(IMicrosoft365TokenRefreshService microsoft365TokenRefreshService)
        {
            this.microsoft365TokenRefreshService = microsoft365TokenRefreshService;
        }

        protected GraphServiceClient CreateGraphServiceClient(Microsoft365Token microsoft365Token)
        {
            // Validation sits inside a lambda, so it runs when the token provider invokes it, not
            // while the client is built.
            FetchAccessTokenProvider tokenProvider = new FetchAccessTokenProvider(() => ValidateAccessToken(microsoft365Token));
            var authenticationProvider = new BaseBearerTokenAuthenticationProvider(tokenProvider);

            var graphServiceClient = new GraphServiceClient(authenticationProvider);
            return graphServiceClient;
        }

        private async Task<string> ValidateAccessToken(Microsoft365Token microsoft365Token)
        {
            if (microsoft365Token == null)
            {
                throw new ArgumentNullException(nameof(microsoft365Token));
            }

            // A refresh token is required even while the access token is still valid, so a token
            // without one fails here.
            if (string.IsNullOrWhiteSpace(microsoft365Token.RefreshToken))
            {
                throw new ApplicationException("Refresh token mustn't be empty");
            }

            if (TokenUtils.ValidAccessToken(microsoft365Token.AccessToken, microsoft365Token.ExpiredDate) == false)
            {
                // The refreshed token only replaces this local reference, and its AccessToken is
                // what gets returned.
                microsoft365Token = await microsoft365TokenRefreshService.Refresh(microsoft365Token.RefreshToken);
            }

            return microsoft365Token.AccessToken;
        }
    }
}
