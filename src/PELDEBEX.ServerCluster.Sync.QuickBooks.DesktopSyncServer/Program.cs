/*
 * Starts the desktop sync agent. It first builds log4net logging from an embedded configuration
 * and then loads the Spring application context. That one context is handed to the web API server,
 * which is started, and then to the Windows Forms window, which runs until it closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using apache.log4net.Extensions.Logging;
using Microsoft.Extensions.Logging;
using Spring.Context;
using Spring.Context.Support;
using PELDEBEX.ServerCluster.Sync.QuickBooks.Properties;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class Program
    {
        private static ILogger _logger;

        /// <summary>
        /// NoInlining keeps Main in a stack frame of its own, so GetCurrentMethod below reports
        /// Program as the type the logger is named after.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Main(string[] args)
        {
            // This must run before the next line, because it sets AppLogger.LoggerFactory, the
            // factory the logger created there is expected to come from.
            AddLoggingFramework();
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                var ctx = ContextRegistry.GetContext();

                _logger.LogInformation(@"Starting web server ...");
                var webApiServer = new WebApiServer(ctx);
                // Start has to return for the window below to open, so the server keeps serving
                // requests while the window runs.
                webApiServer.Start();

                _logger.LogInformation(@"Starting win form ...");
                // Application.Run blocks on the window's message loop until the window closes, and
                // then Main returns.
                Application.Run(new QuickBooksDesktopSyncServer(ctx));
            }
            catch (Exception ex)
            {
                // A startup failure is only logged, after which Main returns.
                _logger.LogError(ex, @"Error StaticConfiguration handling.");
            }
        
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddLoggingFramework()
        {
            // The log4net XML is read from an embedded resource, so no configuration file on disk
            // is needed.
            var log4netConfig = Resources.Log4net;
            var settings = new Log4NetSettings
            {
                ConfigXmlContent = log4netConfig
            };

            var loggerFactory =
                new LoggerFactory()
                    .AddLog4Net(settings);

            AppLogger.LoggerFactory = loggerFactory;
        }

    }
}
