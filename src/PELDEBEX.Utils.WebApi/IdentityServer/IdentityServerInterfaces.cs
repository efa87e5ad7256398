using System.Collections.Generic;
using System.Threading.Tasks;
using External.Wrapper;
using IdentityServer4.Models;
using IdentityServer4.Stores;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
    /// <summary>
    /// The token server's set-up; Initialize sets the issuer of the tokens it issues.
    /// </summary>
    public interface IIdentityServerConfigureService : IWebApiConfigureService
    {
        void Initialize(string issuerUri);
    }

    /// <summary>
    /// The host's clients, found by id (null for an unknown id).
    /// </summary>
    public interface IClientService
    {
        Task<Client> GetClientByClientId(string clientId);
    }

    /// <summary>
    /// The host's storage of grants such as refresh tokens.
    /// </summary>
    public interface IPersistedGrantService
    {
        Task AddAsync(PersistedGrant grant);

        Task<PersistedGrant> GetAsync(string key);

        Task<IEnumerable<PersistedGrant>> GetAllAsync(string subjectId);

        Task RemoveAsync(string key);

        Task RemoveAllAsync(string subjectId, string clientId);

        Task RemoveAllAsync(string subjectId, string clientId, string type);
    }

    /// <summary>
    /// The host's users: the user that the name and password sign in, or null.
    /// </summary>
    public interface IUserService
    {
        Task<IUser> ValidateCredentials(string userName, string password);
    }

    /// <summary>
    /// The host's identity and API resources.
    /// </summary>
    public interface IResourceService
    {
        Task<IEnumerable<IdentityResource>> FindIdentityResourcesByScopeAsync(IEnumerable<string> scopeNames);

        Task<IEnumerable<ApiResource>> FindApiResourcesByScopeAsync(IEnumerable<string> scopeNames);

        Task<ApiResource> FindApiResourceAsync(string name);

        Task<IEnumerable<IdentityResource>> GetAllIdentityResource();

        Task<IEnumerable<ApiResource>> GetAllApiResource();
    }

    /// <summary>
    /// Revokes a user's refresh tokens for one client, through the token server's store once it is set.
    /// </summary>
    public interface IIdentityRefreshTokenService
    {
        Task RemoveRefreshTokensAsync(string subjectId, string clientId);

        void SetRefreshTokenStore(IRefreshTokenStore refreshTokenStore);
    }
}
