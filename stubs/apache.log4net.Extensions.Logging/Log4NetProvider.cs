// Stand-in for apache.log4net.Extensions.Logging (not served): one log4net repository per provider,
// configured from the XML text, and a logger per category written through log4net.
using System;
using System.Xml;
using global::log4net;
using global::log4net.Config;
using global::log4net.Core;
using global::log4net.Repository;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace apache.log4net.Extensions.Logging
{
    public class Log4NetProvider : ILoggerProvider
    {
        private readonly ILoggerRepository repository;

        public Log4NetProvider(Log4NetSettings settings)
        {
            repository = LogManager.CreateRepository(Guid.NewGuid().ToString());
            if (!string.IsNullOrEmpty(settings?.ConfigXmlContent))
            {
                var document = new XmlDocument();
                document.LoadXml(settings.ConfigXmlContent);
                XmlConfigurator.Configure(repository, document.DocumentElement);
            }
        }

        public ILogger CreateLogger(string categoryName) => new Log4NetLogger(LogManager.GetLogger(repository.Name, categoryName).Logger);

        public void Dispose() => repository.Shutdown();
    }

    internal class Log4NetLogger : ILogger
    {
        private readonly global::log4net.Core.ILogger logger;

        public Log4NetLogger(global::log4net.Core.ILogger logger)
        {
            this.logger = logger;
        }

        private static Level ToLevel(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Trace: return Level.Trace;
                case LogLevel.Debug: return Level.Debug;
                case LogLevel.Information: return Level.Info;
                case LogLevel.Warning: return Level.Warn;
                case LogLevel.Error: return Level.Error;
                case LogLevel.Critical: return Level.Fatal;
                default: return Level.Off;
            }
        }

        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None && logger.IsEnabledFor(ToLevel(logLevel));

        public IDisposable BeginScope<TState>(TState state) => null;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
                return;
            logger.Log(typeof(Log4NetLogger), ToLevel(logLevel), formatter(state, exception), exception);
        }
    }
}
