// Stand-in for IdentityServer4's token server (AddIdentityServer, its builder, UseIdentityServer):
// only the members the project calls, written from its calls. UseIdentityServer serves the token
// endpoint connect/token (grants password, refresh_token and client_credentials) and issues JWT
// access tokens signed with the signing credential through System.IdentityModel.Tokens.Jwt;
// refresh tokens are kept as persisted grants of type "refresh_token".
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using IdentityServer4.Configuration;
using IdentityServer4.Models;
using IdentityServer4.Services;
using IdentityServer4.Stores;
using IdentityServer4.Validation;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;

namespace IdentityServer4
{
    public static class IdentityServerConstants
    {
        /// <summary>The identity provider of users signed in by this server itself.</summary>
        public const string LocalIdentityProvider = "local";
    }
}

namespace IdentityServer4.Configuration
{
    public class IdentityServerOptions
    {
        /// <summary>The "iss" of issued tokens; unset, the request's own base address.</summary>
        public string IssuerUri { get; set; }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public interface IIdentityServerBuilder
    {
        IServiceCollection Services { get; }
    }

    public static class IdentityServerServiceCollectionExtensions
    {
        public static IIdentityServerBuilder AddIdentityServer(this IServiceCollection services, Action<IdentityServerOptions> setupAction)
        {
            var options = new IdentityServerOptions();
            setupAction?.Invoke(options);
            services.AddSingleton(options);
            services.AddTransient<IRefreshTokenStore, IdentityServer4.Stores.DefaultRefreshTokenStore>();
            services.AddTransient<IdentityServer4.Endpoints.TokenEndpoint>();
            return new IdentityServerBuilder(services);
        }

        public static IIdentityServerBuilder AddSigningCredential(this IIdentityServerBuilder builder, SigningCredentials credential)
        {
            builder.Services.AddSingleton(credential);
            return builder;
        }

        public static IIdentityServerBuilder AddResourceStore<T>(this IIdentityServerBuilder builder) where T : class, IResourceStore
        {
            builder.Services.AddTransient<IResourceStore, T>();
            return builder;
        }

        public static IIdentityServerBuilder AddClientStore<T>(this IIdentityServerBuilder builder) where T : class, IClientStore
        {
            builder.Services.AddTransient<IClientStore, T>();
            return builder;
        }

        public static IIdentityServerBuilder AddResourceOwnerValidator<T>(this IIdentityServerBuilder builder) where T : class, IResourceOwnerPasswordValidator
        {
            builder.Services.AddTransient<IResourceOwnerPasswordValidator, T>();
            return builder;
        }

        private class IdentityServerBuilder : IIdentityServerBuilder
        {
            public IdentityServerBuilder(IServiceCollection services) { Services = services; }
            public IServiceCollection Services { get; }
        }
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class IdentityServerApplicationBuilderExtensions
    {
        /// <summary>Serves POST connect/token.</summary>
        public static IApplicationBuilder UseIdentityServer(this IApplicationBuilder app)
        {
            // Only the token endpoint is served here. IdentityServer4's middleware also serves
            // discovery, authorize and its other protocol endpoints.
            return app.Map("/connect/token", token => token.Run(context =>
                context.RequestServices.GetRequiredService<IdentityServer4.Endpoints.TokenEndpoint>().ProcessAsync(context)));
        }
    }
}

namespace IdentityServer4.Stores
{
    /// <summary>Refresh tokens are persisted grants of type "refresh_token".</summary>
    public class DefaultRefreshTokenStore : IRefreshTokenStore
    {
        public const string GrantType = "refresh_token";
        private readonly IPersistedGrantStore _grants;

        public DefaultRefreshTokenStore(IPersistedGrantStore grants) { _grants = grants; }

        public Task RemoveRefreshTokensAsync(string subjectId, string clientId) => _grants.RemoveAllAsync(subjectId, clientId, GrantType);
    }
}

namespace IdentityServer4.Endpoints
{
    public class TokenEndpoint
    {
        private const string OfflineAccess = "offline_access";
        /// <summary>
        /// One fixed lifetime applies to every client. It equals IdentityServer4's default absolute
        /// refresh lifetime, but this stub has no per-client or sliding lifetime.
        /// </summary>
        private static readonly TimeSpan RefreshTokenLifetime = TimeSpan.FromDays(30);

        private readonly IdentityServerOptions _options;
        private readonly SigningCredentials _signingCredentials;
        private readonly IClientStore _clients;
        private readonly IPersistedGrantStore _grants;
        private readonly IServiceProvider _services;

        public TokenEndpoint(IdentityServerOptions options, SigningCredentials signingCredentials, IClientStore clients, IPersistedGrantStore grants, IServiceProvider services)
        {
            _options = options;
            _signingCredentials = signingCredentials;
            _clients = clients;
            _grants = grants;
            _services = services;
        }

        public async Task ProcessAsync(HttpContext context)
        {
            if (!HttpMethods.IsPost(context.Request.Method) || !context.Request.HasFormContentType)
            {
                await Error(context, "invalid_request");
                return;
            }
            var form = await context.Request.ReadFormAsync();

            var client = await AuthenticateClient(context.Request, form);
            if (client == null)
            {
                await Error(context, "invalid_client", HttpStatusCode.Unauthorized);
                return;
            }

            string grantType = form["grant_type"];
            if (grantType != DefaultRefreshTokenStore.GrantType && !client.AllowedGrantTypes.Contains(grantType))
            {
                await Error(context, grantType == "password" || grantType == "client_credentials" ? "unauthorized_client" : "unsupported_grant_type");
                return;
            }

            ClaimsPrincipal subject = null;
            IList<string> scopes;
            if (grantType == DefaultRefreshTokenStore.GrantType)
            {
                // The stub does not call IProfileService.IsActiveAsync before redeeming.
                // IdentityServer4 refuses a refresh token whose subject is no longer active.
                var stored = await RedeemRefreshToken(client, form["refresh_token"]);
                if (stored == null)
                {
                    await Error(context, "invalid_grant");
                    return;
                }
                subject = new ClaimsPrincipal(new ClaimsIdentity(stored.Claims.Select(c => new Claim(c.Key, c.Value)), "refresh_token"));
                scopes = stored.Scopes;
            }
            else
            {
                // An empty scope list stays empty here. IdentityServer4 instead grants all of the
                // client's allowed scopes when none are requested.
                scopes = ((string)form["scope"] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (scopes.Any(s => !client.AllowedScopes.Contains(s) && !(s == OfflineAccess && client.AllowOfflineAccess)))
                {
                    await Error(context, "invalid_scope");
                    return;
                }
                if (grantType == "password")
                {
                    var validation = new ResourceOwnerPasswordValidationContext { UserName = form["username"], Password = form["password"] };
                    await _services.GetRequiredService<IResourceOwnerPasswordValidator>().ValidateAsync(validation);
                    if (validation.Result == null)
                    {
                        await Error(context, "invalid_grant");
                        return;
                    }
                    subject = validation.Result.Subject;
                }
            }

            var claims = new List<Claim> { new Claim("client_id", client.ClientId) };
            claims.AddRange(scopes.Select(s => new Claim("scope", s)));
            if (subject != null)
            {
                var profile = new ProfileDataRequestContext { Subject = subject, Client = client };
                var profileService = _services.GetService<IProfileService>();
                // Without a registered IProfileService, every subject claim goes into the token.
                // IdentityServer4 always registers a default profile service, which issues only
                // the requested claim types.
                if (profileService != null)
                    await profileService.GetProfileDataAsync(profile);
                else
                    profile.IssuedClaims.AddRange(subject.Claims);
                claims.AddRange(profile.IssuedClaims.Where(c => c.Type != "client_id" && c.Type != "scope"));
            }

            var now = DateTime.UtcNow;
            var issuer = _options.IssuerUri ?? $"{context.Request.Scheme}://{context.Request.Host}{context.Request.PathBase}";
            // No audience is set. IdentityServer4 fills aud from the API resources of the granted
            // scopes.
            var jwt = new JwtSecurityToken(issuer, null, claims, now, now.AddSeconds(client.AccessTokenLifetime), _signingCredentials);
            var response = new Dictionary<string, object>
            {
                ["access_token"] = new JwtSecurityTokenHandler().WriteToken(jwt),
                ["expires_in"] = client.AccessTokenLifetime,
                ["token_type"] = "Bearer",
                ["scope"] = string.Join(" ", scopes)
            };
            // Each refresh grant here stores a new handle, and under ReUse the old one also stays
            // redeemable. IdentityServer4 returns the same handle for ReUse and replaces it only
            // for OneTimeOnly.
            if (subject != null && client.AllowOfflineAccess && scopes.Contains(OfflineAccess))
                response["refresh_token"] = await StoreRefreshToken(client, subject, scopes, now);

            context.Response.ContentType = "application/json; charset=UTF-8";
            context.Response.Headers["Cache-Control"] = "no-store";
            await context.Response.WriteAsync(JsonConvert.SerializeObject(response));
        }

        /// <summary>
        /// The client named in a Basic authorization header or in client_id/client_secret, when the
        /// SHA-256 of the given secret matches one of its secrets; otherwise null.
        /// </summary>
        private async Task<Client> AuthenticateClient(HttpRequest request, IFormCollection form)
        {
            string clientId = form["client_id"], secret = form["client_secret"];
            string authorization = request.Headers["Authorization"];
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim())).Split(new[] { ':' }, 2);
                clientId = WebUtility.UrlDecode(pair[0]);
                secret = pair.Length > 1 ? WebUtility.UrlDecode(pair[1]) : null;
            }
            if (string.IsNullOrEmpty(clientId))
                return null;
            var client = await _clients.FindClientByIdAsync(clientId);
            if (client == null || secret == null || !client.ClientSecrets.Any(s => s.Value == secret.Sha256()))
                return null;
            return client;
        }

        private async Task<string> StoreRefreshToken(Client client, ClaimsPrincipal subject, IList<string> scopes, DateTime now)
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            var handle = string.Concat(bytes.Select(b => b.ToString("X2")));
            var data = new RefreshTokenData { Claims = subject.Claims.Select(c => new KeyValuePair<string, string>(c.Type, c.Value)).ToList(), Scopes = scopes };
            // The grant key is the SHA-256 of the handle alone. IdentityServer4 hashes the handle
            // together with the grant type, so keys stored here and keys stored by it do not
            // match.
            await _grants.StoreAsync(new PersistedGrant
            {
                Key = handle.Sha256(),
                Type = DefaultRefreshTokenStore.GrantType,
                SubjectId = subject.FindFirst("sub")?.Value,
                ClientId = client.ClientId,
                CreationTime = now,
                Expiration = now.Add(RefreshTokenLifetime),
                Data = JsonConvert.SerializeObject(data)
            });
            return handle;
        }

        /// <summary>
        /// The stored data of a live refresh token of this client, or null. A one-time token is
        /// removed as it is redeemed.
        /// </summary>
        private async Task<RefreshTokenData> RedeemRefreshToken(Client client, string handle)
        {
            if (string.IsNullOrEmpty(handle))
                return null;
            var grant = await _grants.GetAsync(handle.Sha256());
            if (grant == null || grant.Type != DefaultRefreshTokenStore.GrantType || grant.ClientId != client.ClientId)
                return null;
            if (grant.Expiration < DateTime.UtcNow || client.RefreshTokenUsage == TokenUsage.OneTimeOnly)
                await _grants.RemoveAsync(grant.Key);
            return grant.Expiration < DateTime.UtcNow ? null : JsonConvert.DeserializeObject<RefreshTokenData>(grant.Data);
        }

        private static Task Error(HttpContext context, string error, HttpStatusCode status = HttpStatusCode.BadRequest)
        {
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json; charset=UTF-8";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(new { error }));
        }

        private class RefreshTokenData
        {
            public List<KeyValuePair<string, string>> Claims { get; set; }
            public IList<string> Scopes { get; set; }
        }
    }
}
