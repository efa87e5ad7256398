/*
 * Declares the contracts for Microsoft 365 sign-in. They cover reading scopes, client credentials
 * and endpoint addresses, building an authentication URL, exchanging an access code for a
 * Microsoft365Token, refreshing that token, and creating a provider per token id that exposes a
 * GraphServiceClient.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365 {
    using Microsoft.Graph;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    /// <summary>
    /// Service that logins to Microsoft365.
    /// </summary>
    public interface IMicrosoft365AccountTokenProvider {
        GraphServiceClient GraphServiceClient { get; }
    }
    /// <summary>
    /// Factory that creates token provider
    /// </summary>
    public interface IMicrosoft365AccountTokenProviderFactory {
        /// <summary>
        /// Returns, asynchronously, a provider bound to the given token id.
        /// </summary>
        Task<IMicrosoft365AccountTokenProvider> CreateTokenProvider(Guid microsoft365TokenId);
    }
    public interface IMicrosoft365AuthInfoService {
        IList<string> GetScopes();
        string GetRedirectUrl();
        string GetMicrosoft365AuthClientId();
        string GetMicrosoft365AuthClientSecret();

        string GetMicrosoft365LoginAddress();

        string GetMicrosoft365GraphAddress();
    }
    public interface IMicrosoft365AuthService {
        Task<string> GetAuthenticationUrl(string state);
        /// <summary>
        /// Refresh below returns the same Microsoft365Token type, but from a refresh token instead
        /// of an access code.
        /// </summary>
        Task<PELDEBEX.ServerCluster.Module.Microsoft365Token> GetToken(string accessCode);
    }
    public interface IMicrosoft365TokenRefreshService {
        Task<PELDEBEX.ServerCluster.Module.Microsoft365Token> Refresh(string refreshToken);
    }
}
