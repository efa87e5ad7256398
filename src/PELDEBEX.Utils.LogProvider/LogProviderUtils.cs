using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Serilog;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.LogProvider
{
    public static class LogProviderUtils
    {
        /// <summary>
        /// Initializa and configure logging using  Serilog
        /// </summary>
        /// <param name="configuration">An IConfiguration to use instead of the default global configuration</param>
        public static void InitLogging(IConfiguration configuration = null)
        {
            // A null argument falls back to the shared global configuration, so callers that pass
            // nothing read the same settings as the rest of the program.
            var loggerConfig = new LoggerConfiguration().ReadFrom
                .Configuration(configuration ?? GlobalConfiguration.Configuration)
                .Enrich
                .WithComputed(nameof(PELDEBEX_EnrichLog.parentApp), nameof(PELDEBEX_EnrichLog.parentAppVersion));

            // The factory assigned below replaces any earlier AppLogger.LoggerFactory, so calling
            // this again swaps the logger everywhere.
            var logger = loggerConfig.CreateLogger();

            // Make this Serilog logger available for use anywhere through the ILoggerFactory
            AppLogger.LoggerFactory = new LoggerFactory().AddSerilog(logger);
        }
    }
}
