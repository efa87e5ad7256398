/*
 * Wires SignalR hubs into ASP.NET Core startup from a set of hub providers. The service-collection
 * action asks each provider to register its own services and then adds SignalR. The application
 * action maps each provider's hub routes and then lets the provider capture context from the built
 * container. Both actions return early when there are no providers, so SignalR is then neither
 * registered nor mapped.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    /// <summary>
    ///     Configuration service of <see cref="IWebApiConfigureService"/> for hub.
    /// </summary>
    public class HubConfigureService : IHubConfigureService
    {
        /// <summary>
        /// Static, so all instances share one logger; it is used only for the missing-factory
        /// warning.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IHubProvidersFactory _hubProvidersFactory;

        /// <summary>
        ///     Create an instance of <see cref="HubConfigureService"/> class.
        /// </summary>
        /// <param name="hubProvidersFactory">The <see cref="IHubProvidersFactory"/> instance.</param>
        public HubConfigureService(IHubProvidersFactory hubProvidersFactory)
        {
            _hubProvidersFactory = hubProvidersFactory;
        }

        /// <summary>
        ///     Perform configure application action.
        /// </summary>
        public Action<IApplicationBuilder> ApplicationConfigureAction => (builder) =>
        {
            // Resolved from the built application container rather than from the constructor
            // field, and left null if resolution throws.
            IHubProvidersFactory hubProvidersFactory = null;
            try
            {
                hubProvidersFactory = builder.ApplicationServices.GetService<IHubProvidersFactory>();
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex, nameof(IHubProvidersFactory) + " has not been configured on service collection.");
            }
            var hubProviders = hubProvidersFactory?.LoadAllHubProviders();
            // A null factory, a null list or an empty list ends the action here, so UseSignalR is
            // never called.
            if (hubProviders == null || !hubProviders.Any())
                return;

            hubProviders = hubProvidersFactory.LoadAllHubProviders();

            builder.UseSignalR(route =>
            {
                foreach (var provider in hubProviders)
                {
                    Action<HubRouteBuilder> action = provider.GetConfig();
                    action(route);
                    // Called inside the UseSignalR callback, after this provider's routes have
                    // been mapped.
                    provider.SetContext(builder.ApplicationServices);
                }
            });
        };
        /// <summary>
        ///     Perform configure service collection action.
        /// </summary>
        public Action<IServiceCollection> ServiceCollectionAction => (services) =>
           {
               // Uses the factory given to the constructor; when it is null or has no providers,
               // the collection is left untouched.
               var hubProviders = _hubProvidersFactory?.LoadAllHubProviders();
               if (hubProviders == null || !hubProviders.Any())
                   return;

               hubProviders = _hubProvidersFactory.LoadAllHubProviders();
               foreach (var provider in hubProviders)
               {
                   provider.AddServices(services);
               }

               // Added after the providers' own registrations.
               services.AddSignalR();
           };
    }
}
