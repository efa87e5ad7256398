/*
 * Starts and stops a self-hosted web API built on Startup, keeping one running app at a time.
 */
namespace PELDEBEX.Client.WebApp
{
    using System;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.Utils.DependencyInjection;
    using PELDEBEX.Utils.WebApi;

    public class WebApiService : IWebApiService
    {
        private readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IExtendServiceProvider _serviceProvider;

        private IWebApp _webApp;

        public WebApiService(IExtendServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Start(int port)
        {
            // Stopping first means a second Start replaces the running app rather than leaving two
            // running.
            Stop();
            string url = $"http://+:{port}";
            _webApp = new WebApp(_serviceProvider, url);
            _webApp.Start<Startup>();
        }

        public void Stop()
        {
            if (_webApp != null)
            {
                try
                {
                    _webApp.Stop();
                }
                catch (Exception exception)
                {
                    _logger.LogError(exception, LogEvent.WebApiService_Stop);
                }
                finally
                {
                    // Cleared even when Stop throws, so a failed app is dropped and not retried on
                    // the next call.
                    _webApp = null;
                }
            }
        }
    }
}
