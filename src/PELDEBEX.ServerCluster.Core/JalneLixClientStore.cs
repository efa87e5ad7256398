/*
 * Serves a fixed in-memory set of two IdentityServer clients, each built once in the constructor
 * and keyed by a hard-coded Guid. Both start from a shared default, then get their own scopes and
 * a secret that is read from configuration, decrypted and hashed. Only the postman client also
 * gets a role claim holding the admin role id. Lookup parses the requested id as a Guid, and
 * returns null for blank, unparsable or unknown ids.
 */
using System;
using System.Collections.Generic;
using IdentityServer4.Models;
using IdentityServer4.Stores;
using System.Security.Claims;
using System.Threading.Tasks;
using IdentityModel;
using Microsoft.Extensions.Configuration;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Core
{
    public class JalneLixClientStore : IClientStore
    {
        #region Properties

        /// <summary>
        /// Keyed by Guid, so a lookup matches any format Guid.TryParse accepts, such as uppercase,
        /// lowercase or braced. The stored ClientId is Guid.ToString(), which is the lowercase
        /// hyphenated form.
        /// </summary>
        private readonly IDictionary<Guid, Client> _clients;
        private readonly IConfiguration _configuration;
        private readonly IEncryptService _encryptService;

        #endregion

        #region Method

        public JalneLixClientStore(IConfiguration configuration, IEncryptService encryptService)
        {
            _configuration = configuration;
            _encryptService = encryptService;
            _clients = new Dictionary<Guid, Client>();

            // Dictionary.Add throws ArgumentException on a repeated key, so two clients sharing a
            // Guid would make the constructor fail.
            var postmanClientId = new Guid("C862F5DC-6032-1048-B693-82A3BC4132B4");
            _clients.Add(postmanClientId, FloPostman(postmanClientId));

            var fantasyClientId = new Guid("C9CE5615-CE55-FE1C-1CA2-01D20A3E028A");
            _clients.Add(fantasyClientId, FloFantasy(fantasyClientId));
        }

        public Task<Client> FindClientByIdAsync(string clientId)
        {
            if (string.IsNullOrWhiteSpace(clientId))
            {
                return Task.FromResult(default(Client));
            }

            // A non-blank id that is not a Guid returns null, like an unknown Guid.
            if (!Guid.TryParse(clientId, out Guid clientGuid))
            {
                return Task.FromResult(default(Client));
            }

            _clients.TryGetValue(clientGuid, out Client client);
            return Task.FromResult(client);
        }

        /// <summary>
        /// Khởi tạo client postman phục vụ test hệ thống
        /// </summary>
        private Client FloPostman(Guid clientId)
        {
            var client = DefaultClient(clientId);
            var clientSecret = _configuration["Constants:ClientSecretPostman"];
            // The configured value is decrypted first and then hashed with Sha256, because
            // IdentityServer checks a presented secret against a stored hash and not against plain
            // text.
            var postmanSecret = _encryptService.Decrypt(clientSecret);
            client.ClientSecrets = new List<Secret>
            {
                new Secret(postmanSecret.Sha256())
            };

            const string name = JwtClaimTypes.Role;
            var value = Constants.AdminRoleId;
            // DefaultClient does not change ClientClaimsPrefix, so this claim is emitted under
            // IdentityServer's default client claim prefix.
            var claims = new List<Claim>
            {
                new Claim(name, value.ToString())
            };
            client.Claims = claims;

            // These scope names must match the resources the resource store registers, or token
            // requests for them cannot be granted.
            client.AllowedScopes.Add(Core.IdentityServerConfig.Scopes.FloApi.Name);
            client.AllowedScopes.Add(Core.IdentityServerConfig.Scopes.BasicUserProfile.Name);
            return client;
        }

        /// <summary>
        /// Khởi tạo client fantasy phục vụ cho mục đích fantasy dashboard
        /// </summary>
        private Client FloFantasy(Guid clientId)
        {
            var client = DefaultClient(clientId);
            var clientSecret = _configuration["Constants:ClientSecretFantasy"];
            var fantasySecret = _encryptService.Decrypt(clientSecret);
            client.ClientSecrets = new List<Secret>
            {
                new Secret(fantasySecret.Sha256())
            };

            // This client gets the Fantasy scope instead of FloApi and carries no role claim.
            client.AllowedScopes.Add(Core.IdentityServerConfig.Scopes.Fantasy.Name);
            client.AllowedScopes.Add(Core.IdentityServerConfig.Scopes.BasicUserProfile.Name);
            return client;
        }

        /// <summary>
        /// Tạo ra 1 client mặc định
        /// </summary>
        private Client DefaultClient(Guid clientId)
        {
            // AllowOfflineAccess lets clients ask for refresh tokens. OneTimeOnly makes each
            // refresh return a new refresh token and retire the one used.
            var client = new Client
            {
                ClientId = clientId.ToString(),
                AllowedGrantTypes = IdentityServer4.Models.GrantTypes.ResourceOwnerPasswordAndClientCredentials,
                AllowOfflineAccess = true,
                AlwaysIncludeUserClaimsInIdToken = true,
                RefreshTokenUsage = IdentityServer4.Models.TokenUsage.OneTimeOnly,
                AccessTokenLifetime = 1200, // 20 phút
                AccessTokenType = AccessTokenType.Jwt
            };
            return client;
        }

        #endregion  
    }
}
