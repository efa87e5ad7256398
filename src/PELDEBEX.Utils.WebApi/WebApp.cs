using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using System.IO;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.DependencyInjection;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// Hosts the web interface on HTTP.sys (Kestrel off Windows) at a single URL, using the caller's container as the
    /// primary service source.
    /// </summary>
    public class WebApp : IWebApp
    {
        private readonly IServiceProviderExt _serviceProvider;
        private readonly string _url;

        private IWebHost _webHost;

        public WebApp(IExtendServiceProvider serviceProvider, string url)
        {
            _serviceProvider = new ServiceProviderExt(serviceProvider);
            _url = url;
        }

        public void Start<TStartup>()
            where TStartup : class
        {
            StartServer<TStartup>();
            // Start returns once the host is listening. Run blocks until shutdown.
            _webHost.Start();
        }

        public void Stop()
        {
            // Stop blocks the calling thread until shutdown completes. It does nothing if the host
            // was never started.
            _webHost?.StopAsync().Wait();
            _webHost?.Dispose();
        }

        public void Run<TStartup>()
            where TStartup : class
        {
            StartServer<TStartup>();
            _webHost.Run();
        }

        private void StartServer<TStartup>()
            where TStartup : class
        {
            // HTTP.sys exists only on Windows; elsewhere the host runs on Kestrel, which takes the
            // path of an HTTP.sys prefix such as "http://*:8085/qbwc/" as the path base.
            var onHttpSys = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT;
            var pathStart = onHttpSys ? -1 : _url.IndexOf('/', _url.IndexOf("://") + 3);
            var builder = new WebHostBuilder()
                .UseUrls(pathStart < 0 ? _url : _url.Substring(0, pathStart))
                .ConfigureServices(services => services.AddSingleton<IStartupFilter>(new PathBaseStartupFilter(pathStart < 0 ? "" : _url.Substring(pathStart).TrimEnd('/'))))
                .UseConfiguration(GlobalConfiguration.Configuration)
                .UseContentRoot(Directory.GetCurrentDirectory())
                .ConfigureServices(ConfigureServices<TStartup>)
                .UseStartup<TStartup>();
            _webHost = (onHttpSys ? builder.UseHttpSys() : builder.UseKestrel()).Build();
        }

        private void ConfigureServices<TStartup>(IServiceCollection services)
            where TStartup : class
        {
            // Registers the combined provider so Startup can receive it through its constructor.
            services.AddSingleton(_serviceProvider);
            services.AddSingleton<ILoggerFactory>(AppLogger.LoggerFactory);
        }
    }
}
