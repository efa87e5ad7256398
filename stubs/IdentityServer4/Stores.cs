// Stand-in for IdentityServer4's store, service, validation and extension contracts
// (IdentityServer4.Stores, .Services, .Validation, .Extensions): only the members the project
// calls, written from its calls.
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading.Tasks;
using IdentityServer4.Models;

namespace IdentityServer4.Stores
{
    public interface IClientStore
    {
        Task<Client> FindClientByIdAsync(string clientId);
    }

    public interface IResourceStore
    {
        Task<IEnumerable<IdentityResource>> FindIdentityResourcesByScopeAsync(IEnumerable<string> scopeNames);
        Task<IEnumerable<ApiResource>> FindApiResourcesByScopeAsync(IEnumerable<string> scopeNames);
        Task<ApiResource> FindApiResourceAsync(string name);
        Task<Resources> GetAllResourcesAsync();
    }

    public interface IPersistedGrantStore
    {
        Task StoreAsync(PersistedGrant grant);
        Task<PersistedGrant> GetAsync(string key);
        Task<IEnumerable<PersistedGrant>> GetAllAsync(string subjectId);
        Task RemoveAsync(string key);
        Task RemoveAllAsync(string subjectId, string clientId);
        Task RemoveAllAsync(string subjectId, string clientId, string type);
    }

    public interface IRefreshTokenStore
    {
        Task RemoveRefreshTokensAsync(string subjectId, string clientId);
    }
}

namespace IdentityServer4.Services
{
    public interface IProfileService
    {
        Task GetProfileDataAsync(ProfileDataRequestContext context);
        Task IsActiveAsync(IsActiveContext context);
    }
}

namespace IdentityServer4.Validation
{
    public class GrantValidationResult
    {
        /// <summary>
        /// customResponse is ignored and no auth_time claim is added. IdentityServer4 returns the
        /// custom entries in the token response and sets auth_time.
        /// </summary>
        public GrantValidationResult(string subject, string authenticationMethod, IEnumerable<Claim> claims,
            string identityProvider, Dictionary<string, object> customResponse)
        {
            var identity = new ClaimsIdentity(authenticationMethod);
            identity.AddClaim(new Claim("sub", subject));
            identity.AddClaim(new Claim("amr", authenticationMethod));
            identity.AddClaim(new Claim("idp", identityProvider));
            if (claims != null) identity.AddClaims(claims);
            Subject = new ClaimsPrincipal(identity);
        }
        public ClaimsPrincipal Subject { get; }
    }

    public class ResourceOwnerPasswordValidationContext
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Left unset, Result is null, which the stub's token endpoint reads as failure.
        /// IdentityServer4 starts it as an invalid_grant result.
        /// </summary>
        public GrantValidationResult Result { get; set; }
    }

    public interface IResourceOwnerPasswordValidator
    {
        Task ValidateAsync(ResourceOwnerPasswordValidationContext context);
    }
}

namespace IdentityServer4.Extensions
{
    public static class PrincipalExtensions
    {
        /// <summary>The "sub" claim; a principal without one is refused.</summary>
        public static string GetSubjectId(this IPrincipal principal)
        {
            var claim = (principal?.Identity as ClaimsIdentity)?.FindFirst("sub");
            if (claim == null) throw new InvalidOperationException("sub claim is missing");
            return claim.Value;
        }
    }
}
