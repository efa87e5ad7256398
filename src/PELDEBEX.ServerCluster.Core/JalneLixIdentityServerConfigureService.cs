/*
 * Wires IdentityServer4 into the host from the stores, password validator and profile service
 * given to the constructor. Initialize keeps the issuer URI. ServiceCollectionAction registers
 * those instances, then adds IdentityServer with that issuer and the certificate service's signing
 * credentials. ApplicationConfigureAction adds the IdentityServer middleware.
 */
using System;
using IdentityServer4.Services;
using IdentityServer4.Stores;
using IdentityServer4.Validation;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PELDEBEX.Utils.WebApi.IdentityServer;

namespace PELDEBEX.ServerCluster.Core
{
    /// <summary>
    /// The server's token server (connect/token) on the JalneLix stores, password validator and
    /// profile service, signing with the certificate of ICertificateService.
    /// </summary>
    public class JalneLixIdentityServerConfigureService : IIdentityServerConfigureService
    {
        private readonly IClientStore _clientStore;
        private readonly IResourceStore _resourceStore;
        private readonly IResourceOwnerPasswordValidator _resourceOwnerPasswordValidator;
        private readonly IPersistedGrantStore _persistedGrantStore;
        private readonly IProfileService _profileService;
        private readonly ICertificateService _certificateService;
        /// <summary>
        /// This stays null until Initialize runs, and the options callback below reads it only when
        /// options are built.
        /// </summary>
        private string _issuerUri;

        public JalneLixIdentityServerConfigureService(IClientStore clientStore, IResourceStore resourceStore,
            IResourceOwnerPasswordValidator resourceOwnerPasswordValidator, IPersistedGrantStore persistedGrantStore,
            IProfileService profileService, ICertificateService certificateService)
        {
            _clientStore = clientStore;
            _resourceStore = resourceStore;
            _resourceOwnerPasswordValidator = resourceOwnerPasswordValidator;
            _persistedGrantStore = persistedGrantStore;
            _profileService = profileService;
            _certificateService = certificateService;
        }

        public void Initialize(string issuerUri)
        {
            _issuerUri = issuerUri;
        }

        public Action<IServiceCollection> ServiceCollectionAction => services =>
        {
            // Each AddSingleton registers the exact instance passed to the constructor, so every
            // resolve returns that same object.
            services.AddSingleton(_clientStore);
            services.AddSingleton(_resourceStore);
            services.AddSingleton(_resourceOwnerPasswordValidator);
            services.AddSingleton(_persistedGrantStore);
            services.AddSingleton(_profileService);
            // The signing credentials are fetched when this action runs, not when the service is
            // constructed.
            services.AddIdentityServer(options =>
                {
                    // A null, empty or blank issuer leaves IssuerUri at IdentityServer's default.
                    // For example, Initialize("  ") changes nothing.
                    if (!string.IsNullOrWhiteSpace(_issuerUri))
                    {
                        options.IssuerUri = _issuerUri;
                    }
                })
                .AddSigningCredential(_certificateService.GetSigningCredentials());
        };

        /// <summary>
        /// Apply this to the app whose services went through ServiceCollectionAction.
        /// </summary>
        public Action<IApplicationBuilder> ApplicationConfigureAction => app => app.UseIdentityServer();
    }
}
