/*
 * Configures the ASP.NET Core host by adding MVC with controllers from assemblies that an optional
 * resolved service names. It then builds the service provider and hands it to the shared extended
 * provider, which is returned as the app's provider.
 */
namespace PELDEBEX.Client.WebApp
{
    using System;
    using System.Reflection;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.Utils.WebApi;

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
            var mvc = services.AddMvc();
            var controllerAssemblyService = _serviceProviderExt.GetService<IControllerAssemblyService>();
            // When no such service is resolved, MVC keeps only its default application parts.
            if(controllerAssemblyService != null)
            {
                var assemblies = controllerAssemblyService.LoadAll();
                foreach(var assemblyName in assemblies)
                {
                    // Assembly.Load throws if a listed name can't be resolved, which stops
                    // startup.
                    Assembly assembly = Assembly.Load(assemblyName);
                    mvc.AddApplicationPart(assembly);
                }
            }
            IServiceProvider serviceProvider = services.BuildServiceProvider();
            // The built provider is stored on the extended provider, and that object, not the
            // built one, is returned for the app to use.
            _serviceProviderExt.WebApiServiceProvider = serviceProvider;
            return _serviceProviderExt;
        }

        public void Configure(IApplicationBuilder app, IHostingEnvironment env, ILoggerFactory loggerFactory)
        {
            // Registered before MVC, so this middleware runs ahead of it in the pipeline.
            app.UseErrorHandlingMiddleware();
            app.UseMvc();
        }
    }
}
