/*
 * ASP.NET Core startup for the web API. ConfigureServices sets up header authentication and MVC,
 * with a global authenticated-user policy and a context filter. It also adds controller assemblies
 * named by the external IControllerAssemblyService and the notification hub. It then builds the
 * web API container, stores it on the IServiceProviderExt and returns that wrapper as the
 * application's provider.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Reflection;
using PELDEBEX.Utils.WebApi.Hubs;

namespace PELDEBEX.Utils.WebApi
{
    public class Startup
    {
        private readonly IServiceProviderExt _serviceProviderExt;
        private readonly IConfiguration _configuration;

        public Startup(IConfiguration configuration, IServiceProviderExt serviceProviderExt)
        {
            _serviceProviderExt = serviceProviderExt;
            _configuration = configuration;
        }

        public IConfiguration Configuration => _configuration;

        public IServiceProvider ConfigureServices(IServiceCollection services)
        {
            // The web API container isn't built yet, so this lookup can only be answered by the
            // external container.
            services.AddHeaderAuthentication(
                _serviceProviderExt.GetService<IAuthenticationService>()
            );

            var defaultPolicy = new AuthorizationPolicyBuilder()
                .RequireAuthenticatedUser()
                .Build();

            var mvcBuilder = services.AddMvc(
                options =>
                {
                    options.Filters.Add(new AuthorizeFilter(defaultPolicy));
                    options.Filters.Add<ContextFilter>();
                }
            );

            var controllerAssemblyService = _serviceProviderExt.GetService<IControllerAssemblyService>();
            if (controllerAssemblyService != null)
            {
                foreach (var controllerAssembly in controllerAssemblyService.LoadAll())
                {
                    // Assemblies are loaded by name, so a name that can't be found makes
                    // Assembly.Load throw out of ConfigureServices.
                    var assembly = Assembly.Load(controllerAssembly);
                    mvcBuilder.AddApplicationPart(assembly);
                }
            }

            services.AddNotificationHub();

            // Returning the wrapper makes it the application's provider, so resolution prefers the
            // external container and falls back to the one just built.
            var serviceProvider=  services.BuildServiceProvider();
            _serviceProviderExt.WebApiServiceProvider = serviceProvider;

            return _serviceProviderExt;
        }

        /// <summary>
        /// The pipeline
        /// </summary>
        public void Configure(IApplicationBuilder app, IHostingEnvironment env, ILoggerFactory loggerFactory)
        {
            // Components added earlier run earlier on each request, so the error handler comes
            // before authentication, the hub and MVC.
            app.UseErrorHandlingMiddleware();
            app.UseHeaderAuthentication();
            app.UseNotificationHub();

            app.UseMvc();
        }
    }
}
