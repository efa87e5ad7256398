/*
 * Base for wiring IdentityServer into a host. It holds the grant, client, resource, user, profile
 * and refresh-token services given to its constructor and exposes delegates that a host runs at
 * startup. ServiceCollectionAction registers those services as singletons together with the
 * default stores and the password validator, then adds IdentityServer with the signing credentials
 * a subclass supplies. ApplicationConfigureAction hands IdentityServer's refresh token store to
 * the refresh token service and adds the IdentityServer middleware. Initialize should be called
 * before the service delegate runs so that the issuer URI is applied.
 */
using IdentityServer4.Configuration;
using IdentityServer4.Stores;
using IdentityServer4.Validation;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using System;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
    public abstract class DefaultIdentityServerConfigureService : IIdentityServerConfigureService
    {
        private readonly IClientService m_clientService;
        private readonly IPersistedGrantService m_persistedGrantService;
        private readonly IUserService m_userService;
        private readonly IdentityServer4.Services.IProfileService m_profileService;
        private readonly IIdentityRefreshTokenService m_identityRefreshTokenService;
        private readonly IResourceService m_resourceService;

        /// <summary>
        /// Set by Initialize; while it is null, the overridable IdentityServerOptionsAction is used
        /// on its own.
        /// </summary>
        private Action<IdentityServerOptions> IdentityServerOptionsInternalAction = null;

        protected DefaultIdentityServerConfigureService(IPersistedGrantService persistedGrantService, IClientService clientService, IResourceService resourceService, IUserService userService, IdentityServer4.Services.IProfileService profileService, IIdentityRefreshTokenService identityRefreshTokenService)
        {
            this.m_persistedGrantService = persistedGrantService;
            this.m_clientService = clientService;
            this.m_resourceService = resourceService;
            this.m_userService = userService;
            this.m_profileService = profileService;
            this.m_identityRefreshTokenService = identityRefreshTokenService;
        }

        /// <summary>
        /// 签名凭证
        /// </summary>
        public abstract SigningCredentials SigningCredentials { get; }

        /// <summary>
        /// The default leaves IdentityServer options unchanged; subclasses override it to adjust
        /// them, and Initialize still runs the override after setting the issuer.
        /// </summary>
        public virtual Action<IdentityServerOptions> IdentityServerOptionsAction => _ => { };

        public virtual Action<IServiceCollection> ServiceCollectionAction
        {
            get
            {
                return services =>
                {
                    // Each AddSingleton(instance) call registers the given instance under its
                    // declared interface type, e.g. IPersistedGrantService. A default store type
                    // is registered beside it against the matching IdentityServer interface.
                    services.AddSingleton(m_persistedGrantService);
                    services.AddSingleton<IdentityServer4.Stores.IPersistedGrantStore, DefaultPersistedGrantStore>();

                    services.AddSingleton(m_clientService);
                    services.AddSingleton<IdentityServer4.Stores.IClientStore, DefaultClientStore>();

                    services.AddSingleton(m_userService);
                    services.AddSingleton<IResourceOwnerPasswordValidator, DefaultResourceOwnerPasswordValidator>();

                    services.AddSingleton(m_resourceService);
                    services.AddSingleton<IResourceStore, DefaultResourceStore>();

                    services.AddSingleton<IdentityServer4.Services.IProfileService>(m_profileService);

                    // The options field is read when the delegate runs, not when the property is
                    // read, so Initialize may be called after fetching ServiceCollectionAction but
                    // before invoking it.
                    services.AddIdentityServer(IdentityServerOptionsInternalAction ?? IdentityServerOptionsAction ?? (_ => { }))
                        .AddSigningCredential(SigningCredentials)
                        .AddResourceStore<DefaultResourceStore>()
                        .AddClientStore<DefaultClientStore>()
                        .AddResourceOwnerValidator<DefaultResourceOwnerPasswordValidator>();

                };
            }
        }

        public virtual Action<IApplicationBuilder> ApplicationConfigureAction
        {
            get => app =>
            {
                // The store comes from the built application services, so the refresh token
                // service has no store until this delegate runs.
                var refreshTokenStore = app.ApplicationServices.GetService<IdentityServer4.Stores.IRefreshTokenStore>();
                this.m_identityRefreshTokenService.SetRefreshTokenStore(refreshTokenStore);
                app.UseIdentityServer();
            };
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="issuerUri">identityserver的签发的地址，一定要与在ImageServer服务端配置的Authentication的Authority字段一致</param>
        public virtual void Initialize(string issuerUri)
        {
            IdentityServerOptionsInternalAction = options =>
            {
                // A null or blank issuer leaves IdentityServer's own issuer choice in place.
                if (!string.IsNullOrWhiteSpace(issuerUri))
                {
                    options.IssuerUri = issuerUri;
                }
                IdentityServerOptionsAction?.Invoke(options);
            };
        }
    }
}
