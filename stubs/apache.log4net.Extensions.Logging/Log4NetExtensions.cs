// Stand-in for apache.log4net.Extensions.Logging (not served): adds a log4net provider,
// configured from Log4NetSettings.ConfigXmlContent, to a Microsoft.Extensions.Logging factory.
using apache.log4net.Extensions.Logging;

// In the logging namespace, so that callers importing only Microsoft.Extensions.Logging find it.
namespace Microsoft.Extensions.Logging
{
    public static class Log4NetExtensions
    {
        public static ILoggerFactory AddLog4Net(this ILoggerFactory factory, Log4NetSettings settings)
        {
            factory.AddProvider(new Log4NetProvider(settings));
            return factory;
        }
    }
}
