/*
 * Declares contracts, with no implementation shown, for getting a signing key and credentials,
 * removing refresh tokens, and storing persisted grants; grants use the IdentityServer4
 * PersistedGrant model.
 */
using IdentityServer4.Models;
using Microsoft.IdentityModel.Tokens;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Core
{
    public interface ICertificateService
    {
        SecurityKey GetSecurityKey();
        SigningCredentials GetSigningCredentials();
    }

    public interface IIdentityRefreshTokenService
    {
        Task RemoveRefreshTokensAsync(string subjectId, string clientId);
    }

    public interface IJalneLixPersistedGrantService
    {
        void Add(PersistedGrant grant);
        PersistedGrant Get(string key);
        System.Collections.Generic.IEnumerable<PersistedGrant> GetAll(string subjectId);

        void Remove(string key);
        void RemoveAll(string subjectId, string clientId);
        /// <summary>
        /// This overload also filters by grant type, on top of subject and client.
        /// </summary>
        void RemoveAll(string subjectId, string clientId, string type);
    }
}
