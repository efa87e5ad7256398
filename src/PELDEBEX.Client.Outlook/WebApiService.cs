/*
 * Owns at most one self-hosted IWebApp, bound to the loopback address on a given port, configured
 * by Startup and given the injected service provider.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.Client.Outlook
{
    public class WebApiService : IWebApiService
    {
        private readonly IExtendServiceProvider _serviceProvider;

        private readonly ILogger _logger;

        private IWebApp _webApp;

        public WebApiService(IExtendServiceProvider serviceProvider)
        {
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            _serviceProvider = serviceProvider;
        }

        public void Start(int port)
        {
            // Stopping first tears down any existing host before a new one is created.
            Stop();

            var url = $@"http://127.0.0.1:{port}";
            _webApp = new WebApp(_serviceProvider, url);
            _webApp.Start<Startup>();
        }

        public void Stop()
        {
            if (_webApp != null)
            {
                // Shutdown errors are logged, not rethrown.
                try
                {
                    _webApp.Stop();
                }
                catch (Exception exception)
                {
                    _logger.LogError(exception,"Web Api停运出错");
                }
                finally
                {
                    // Clearing the field in finally makes later Stop calls no-ops and lets Start
                    // create a fresh host even after a failed stop.
                    _webApp = null;
                }
            }
        }
    }
}
