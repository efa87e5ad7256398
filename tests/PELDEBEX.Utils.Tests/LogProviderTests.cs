/*
 * Checks that configuration loading merges embedded settings with a file placed beside the test
 * assembly, reads a .config file as XML, and that InitLogging routes AppLogger output through a
 * Serilog file sink. The tests write and delete files in the assembly directory and replace the
 * shared AppLogger factory.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Configuration;
using PELDEBEX.Utils.LogProvider;
using Xunit;

namespace PELDEBEX.Utils.Tests
{
    /// <summary>
    /// Sharing this xUnit collection keeps these tests from running in parallel with others that
    /// touch the same global state.
    /// </summary>
    [Collection("GlobalConfiguration")]
    public class LogProviderTests
    {
        /// <summary>
        /// Override files go into the test assembly's directory, which is where the first test
        /// expects InitConfiguration to find them.
        /// </summary>
        private static string BesideTests(string fileName) => Path.Combine(Path.GetDirectoryName(typeof(LogProviderTests).Assembly.Location), fileName);

        [Fact]
        public void TheFileBesideTheProgramOverridesTheEmbeddedSettings()
        {
            File.WriteAllText(BesideTests("Settings.yml"), "Port: 8087\n");
            try
            {
                // As the Outlook agent calls it: a resource prefix and a name without extension.
                var configuration = GlobalConfigurationUtils.InitConfiguration(typeof(LogProviderTests).Assembly, "PELDEBEX.Utils.Tests.Config", "Settings");

                Assert.Same(configuration, GlobalConfiguration.Configuration);
                // Name is expected from the embedded resource and Port from the file, so both
                // sources are merged and the file wins.
                Assert.Equal("embedded", configuration["Name"]);
                Assert.Equal("8087", configuration["Port"]);
            }
            finally
            {
                // Deleting in finally stops the override from leaking into later tests.
                File.Delete(BesideTests("Settings.yml"));
            }
        }

        [Fact]
        public void AnAppConfigFileIsReadAsXml()
        {
            File.WriteAllText(BesideTests("Admin.dll.config"), "<configuration><Serilog><MinimumLevel>Warning</MinimumLevel></Serilog></configuration>");
            try
            {
                var configuration = GlobalConfigurationUtils.InitConfiguration(typeof(LogProviderTests).Assembly, null, "Admin.dll.config");

                // XML elements nest into colon-separated keys, and the root element is not part of
                // the key.
                Assert.Equal("Warning", configuration["Serilog:MinimumLevel"]);
            }
            finally
            {
                File.Delete(BesideTests("Admin.dll.config"));
            }
        }

        [Fact]
        public void InitLoggingSendsAppLoggerOutputToTheConfiguredSink()
        {
            // A random file name keeps each run's log separate.
            var logFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".log");
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["Serilog:Using:0"] = "Serilog.Sinks.File",
                ["Serilog:MinimumLevel"] = "Information",
                ["Serilog:WriteTo:0:Name"] = "File",
                ["Serilog:WriteTo:0:Args:path"] = logFile,
                ["Serilog:WriteTo:0:Args:outputTemplate"] = "{Level:u3} {Message}{NewLine}",
            }).Build();

            var before = AppLogger.LoggerFactory;
            LogProviderUtils.InitLogging(configuration);
            AppLogger.CreateLogger<LogProviderTests>().LogInformation("started {Port}", 8086);
            // Debug is below the Information minimum, so this message must not reach the file.
            AppLogger.CreateLogger("filtered").LogDebug("not written");
            AppLogger.LoggerFactory = before;

            // The sink is never disposed and may still hold the file open, hence
            // FileShare.ReadWrite.
            using (var reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                var lines = reader.ReadToEnd();
                // The u3 format renders Information as INF, and the Port argument is rendered as
                // 8086.
                Assert.Contains("INF started 8086", lines);
                Assert.DoesNotContain("not written", lines);
            }
        }
    }
}
