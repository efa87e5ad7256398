/*
 * Runs a real token endpoint in process and checks the tokens it issues. The test builds an
 * Autofac container where one in-memory object serves as grant, client, resource and user store,
 * adds a shared refresh-token service and a configure service that signs with a known key, then
 * starts a web host on a free loopback port. The startup class hands service and pipeline setup to
 * that configure service. Each test posts forms to connect/token, checks the access token's
 * signature and subject, and checks that a refresh token works once and stops working after it is
 * revoked.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using Autofac;
using External.Wrapper;
using IdentityServer4.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;
using PELDEBEX.Utils.WebApi;
using PELDEBEX.Utils.WebApi.IdentityServer;
using Xunit;

namespace PELDEBEX.Client.WebApp.Tests
{
    public class TestIdentityServerConfigureService : DefaultIdentityServerConfigureService
    {
        /// <summary>
        /// Two random GUIDs joined give a 32-byte key, new for each test run. It is static so the
        /// test can validate tokens with the same key the server signs with.
        /// </summary>
        public static readonly SymmetricSecurityKey Key = new SymmetricSecurityKey(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray());

        public TestIdentityServerConfigureService(IPersistedGrantService grants, IClientService clients, IResourceService resources, IUserService users, IIdentityRefreshTokenService refreshTokens)
            : base(grants, clients, resources, users, new ProfileService(), refreshTokens)
        {
        }

        /// <summary>
        /// Replaces the default signing credentials with HMAC-SHA256 over the shared key, so tokens
        /// can be checked without fetching any published keys.
        /// </summary>
        public override SigningCredentials SigningCredentials => new SigningCredentials(Key, SecurityAlgorithms.HmacSha256);
    }

    public class TestUser : IUser
    {
        /// <summary>
        /// Fixed for the object's life, so the token's subject claim can be compared against this
        /// value.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();
        public bool IsEnabled => true;
        public IEnumerable<Claim> Claims => new Claim[0];
    }

    /// <summary>
    /// The host's side of the token server, kept in memory: one client ("desk", secret "s3cret"),
    /// one user ("ann", "pw").
    /// </summary>
    public class InMemoryIdentityServices : IPersistedGrantService, IClientService, IUserService, IResourceService
    {
        /// <summary>
        /// Keyed by grant key. AddAsync with a key already present overwrites the earlier grant
        /// instead of throwing.
        /// </summary>
        public readonly Dictionary<string, PersistedGrant> Grants = new Dictionary<string, PersistedGrant>();
        public readonly TestUser User = new TestUser();

        public Task AddAsync(PersistedGrant grant) { Grants[grant.Key] = grant; return Task.CompletedTask; }
        public Task<PersistedGrant> GetAsync(string key) => Task.FromResult(Grants.TryGetValue(key, out var grant) ? grant : null);
        public Task<IEnumerable<PersistedGrant>> GetAllAsync(string subjectId) => Task.FromResult(Grants.Values.Where(g => g.SubjectId == subjectId));
        public Task RemoveAsync(string key) { Grants.Remove(key); return Task.CompletedTask; }
        public Task RemoveAllAsync(string subjectId, string clientId) => RemoveAllAsync(subjectId, clientId, null);
        public Task RemoveAllAsync(string subjectId, string clientId, string type)
        {
            // ToList copies the matches first, because removing from the dictionary while
            // enumerating its Values would throw. A null type removes grants of every type for
            // that subject and client.
            foreach (var grant in Grants.Values.Where(g => g.SubjectId == subjectId && g.ClientId == clientId && (type == null || g.Type == type)).ToList())
                Grants.Remove(grant.Key);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Any other client id gets null, so requests from unknown clients fail. The secret is
        /// stored hashed, and AllowOfflineAccess is what lets the offline_access scope yield a
        /// refresh token.
        /// </summary>
        public Task<IdentityServer4.Models.Client> GetClientByClientId(string clientId) => Task.FromResult(clientId != "desk" ? null : new IdentityServer4.Models.Client
        {
            ClientId = "desk",
            AllowedGrantTypes = GrantTypes.ResourceOwnerPasswordAndClientCredentials,
            AllowOfflineAccess = true,
            RefreshTokenUsage = TokenUsage.OneTimeOnly,
            ClientSecrets = { new Secret("s3cret".Sha256()) },
            AllowedScopes = { "api" }
        });

        /// <summary>
        /// Only this one pair signs in; all other credentials give null, so the password grant
        /// fails.
        /// </summary>
        public Task<IUser> ValidateCredentials(string userName, string password) => Task.FromResult<IUser>(userName == "ann" && password == "pw" ? User : null);

        public Task<IEnumerable<IdentityResource>> FindIdentityResourcesByScopeAsync(IEnumerable<string> scopeNames) => Task.FromResult(Enumerable.Empty<IdentityResource>());
        /// <summary>
        /// Every requested scope resolves to the single "api" resource.
        /// </summary>
        public Task<IEnumerable<ApiResource>> FindApiResourcesByScopeAsync(IEnumerable<string> scopeNames) => Task.FromResult<IEnumerable<ApiResource>>(new[] { new ApiResource("api") });
        public Task<ApiResource> FindApiResourceAsync(string name) => Task.FromResult(new ApiResource(name));
        public Task<IEnumerable<IdentityResource>> GetAllIdentityResource() => Task.FromResult(Enumerable.Empty<IdentityResource>());
        public Task<IEnumerable<ApiResource>> GetAllApiResource() => Task.FromResult<IEnumerable<ApiResource>>(new[] { new ApiResource("api") });
    }

    public class IdentityServerStartup
    {
        private readonly IIdentityServerConfigureService _identityServer;

        /// <summary>
        /// The configure service comes from the host's container, so it is built with the stores
        /// and refresh-token service registered in the test constructor.
        /// </summary>
        public IdentityServerStartup(IServiceProviderExt serviceProvider)
        {
            _identityServer = serviceProvider.GetService<IIdentityServerConfigureService>();
        }

        public void ConfigureServices(IServiceCollection services) => _identityServer.ServiceCollectionAction(services);

        public void Configure(IApplicationBuilder app) => _identityServer.ApplicationConfigureAction(app);
    }

    /// <summary>
    /// The token server that DefaultIdentityServerConfigureService sets up, at connect/token.
    /// </summary>
    public class IdentityServerTests : IDisposable
    {
        private readonly InMemoryIdentityServices _services = new InMemoryIdentityServices();
        private readonly Utils.WebApi.WebApp _webApp;
        private readonly HttpClient _client;
        private readonly IIdentityRefreshTokenService _refreshTokens = new IdentityRefreshTokenService();

        public IdentityServerTests()
        {
            var builder = new ContainerBuilder();
            // A single instance is registered under all four of its interfaces, so grants the
            // server stores are the same ones the test can see.
            builder.RegisterInstance(_services).AsImplementedInterfaces();
            // The test keeps this same instance, so revoking through it in the test affects what
            // the server accepts.
            builder.RegisterInstance(_refreshTokens).As<IIdentityRefreshTokenService>();
            builder.RegisterType<TestIdentityServerConfigureService>().As<IIdentityServerConfigureService>();
            var port = Loopback.FreePort();
            _webApp = new Utils.WebApi.WebApp(new Utils.AutoFacDependencyInjection.ServiceProvider(builder), $"http://127.0.0.1:{port}");
            _webApp.Start<IdentityServerStartup>();
            _client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };
        }

        public void Dispose() => _webApp.Stop();

        /// <summary>
        /// Takes field names and values in alternating pairs, and client_id=desk is always sent
        /// first. For example, Token("grant_type", "password") posts
        /// client_id=desk&amp;grant_type=password. An odd count throws on the last pair, and a body
        /// that is not JSON makes the parse throw.
        /// </summary>
        private async Task<(HttpStatusCode Status, JObject Body)> Token(params string[] form)
        {
            var fields = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("client_id", "desk") };
            for (var i = 0; i < form.Length; i += 2)
                fields.Add(new KeyValuePair<string, string>(form[i], form[i + 1]));
            var response = await _client.PostAsync("connect/token", new FormUrlEncodedContent(fields));
            return (response.StatusCode, JObject.Parse(await response.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task PasswordGrantIssuesASignedTokenAndAOneTimeRefreshToken()
        {
            var (status, body) = await Token("client_secret", "s3cret", "grant_type", "password", "username", "ann", "password", "pw", "scope", "api offline_access");
            Assert.Equal(HttpStatusCode.OK, status);
            // Throws if the signature does not match the shared key. Issuer and audience checks
            // are turned off so only the signature is verified.
            new JwtSecurityTokenHandler().ValidateToken((string)body["access_token"],
                new TokenValidationParameters { IssuerSigningKey = TestIdentityServerConfigureService.Key, ValidateIssuer = false, ValidateAudience = false }, out var token);
            Assert.Equal(_services.User.Id.ToString(), ((JwtSecurityToken)token).Subject);

            // The client may also sign in with a Basic header (as IdentityModel's clients do).
            _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("desk:s3cret")));
            // No client_secret field here, so the client is authenticated through the Basic header
            // alone.
            var refreshed = await Token("grant_type", "refresh_token", "refresh_token", (string)body["refresh_token"]);
            Assert.Equal(HttpStatusCode.OK, refreshed.Status);
            // Reusing the first refresh token fails because the client's refresh tokens are
            // one-time-only. The new one issued at the previous step replaces it.
            Assert.Equal("invalid_grant", (string)(await Token("client_secret", "s3cret", "grant_type", "refresh_token", "refresh_token", (string)body["refresh_token"])).Body["error"]);

            // Revokes every refresh token of this user for this client, so the token issued at the
            // refresh step is rejected next, although it was never used.
            await _refreshTokens.RemoveRefreshTokensAsync(_services.User.Id.ToString(), "desk");
            Assert.Equal("invalid_grant", (string)(await Token("client_secret", "s3cret", "grant_type", "refresh_token", "refresh_token", (string)refreshed.Body["refresh_token"])).Body["error"]);
        }
    }
}
