using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;
using PELDEBEX.Utils.WebApi.Hubs;
using PELDEBEX.Utils.WebApi.IdentityServer;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The web API's Startup with the server's named authorization policies and their authentication, its token server (connect/token), the
    /// model binders of the object graph (query values such as filter and sort given as JSON), and the route
    /// api/&lt;name&gt; for the controllers that carry no route attribute; the HTTP client factory that the controllers reach
    /// through GlobalHttpClientFactory.
    /// </summary>
    public class ServerStartup
    {
        private readonly Utils.WebApi.Startup _startup;
        private readonly IAuthorizationConfigureService _authorization;
        private readonly IAuthenticationConfigureService _authentication;
        private readonly IIdentityServerConfigureService _identityServer;
        private readonly IModelBinderConfigurationFactory _modelBinders;

        public ServerStartup(IConfiguration configuration, IServiceProviderExt serviceProviderExt)
        {
            _startup = new Utils.WebApi.Startup(configuration, serviceProviderExt);
            _authorization = serviceProviderExt.GetService<IAuthorizationConfigureService>();
            _authentication = serviceProviderExt.GetService<IAuthenticationConfigureService>();
            _identityServer = serviceProviderExt.GetService<IIdentityServerConfigureService>();
            _modelBinders = serviceProviderExt.GetService<IModelBinderConfigurationFactory>();
        }

        public IServiceProvider ConfigureServices(IServiceCollection services)
        {
            _authorization.ServiceCollectionAction(services);
            _authentication.ServiceCollectionAction(services);
            _identityServer.ServiceCollectionAction(services);
            services.Configure<MvcOptions>(options =>
            {
                options.Conventions.Add(new ApiRouteConvention());
                options.ModelBinderProviders.Insert(0, new DefaultModelBinderProvider(_modelBinders.LoadAllModelBinderConfigurations().ToList()));
            });
            services.AddSingleton<IClaimsTransformation, ListedIdentity>();
            services.AddHttpClient();
            return _startup.ConfigureServices(services);
        }

        /// <summary>
        /// The pipeline of Startup.Configure, each request with headers of its own (ContextHeader), and the token
        /// server after authentication.
        /// </summary>
        public void Configure(IApplicationBuilder app, IHostingEnvironment env, ILoggerFactory loggerFactory)
        {
            Utils.Web.GlobalHttpClientFactory.HttpClientFactory = app.ApplicationServices.GetRequiredService<System.Net.Http.IHttpClientFactory>();
            app.Use(async (context, next) =>
            {
                ContextHeader.Begin();
                await next();
            });
            app.UseErrorHandlingMiddleware();
            app.UseHeaderAuthentication();
            _identityServer.ApplicationConfigureAction(app);
            app.UseNotificationHub();
            app.UseMvc();
        }

        /// <summary>
        /// Under Mono the GenericPrincipal that AuthenticationService signs the caller in with lists no Identities,
        /// which authorization reads; this lists its Identity there.
        /// </summary>
        private class ListedIdentity : IClaimsTransformation
        {
            public Task<ClaimsPrincipal> TransformAsync(ClaimsPrincipal principal)
            {
                if (!principal.Identities.Any() && principal.Identity is ClaimsIdentity identity)
                {
                    principal.AddIdentity(identity);
                }
                return Task.FromResult(principal);
            }
        }

        /// <summary>Gives a controller with no route of its own the route of the others, api/[controller].</summary>
        private class ApiRouteConvention : IControllerModelConvention
        {
            public void Apply(ControllerModel controller)
            {
                if (controller.Selectors.All(selector => selector.AttributeRouteModel == null))
                {
                    foreach (var selector in controller.Selectors)
                    {
                        selector.AttributeRouteModel = new AttributeRouteModel(new RouteAttribute("api/[controller]"));
                    }
                }
            }
        }
    }
}
