/*
 * Starts the server executable under mono from the test output folder, where no licence file may
 * exist. It reads standard output to the end and expects the process to exit on its own within a
 * minute. The output must contain the licence load failure message and must never reach "Now
 * listening".
 */
using System;
using System.Diagnostics;
using System.IO;
using PELDEBEX.ServerCluster.License;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void TheServerWithNoLicenceFileStopsWithTheLicenceMessage()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELDEBEX.ServerCluster.Server.exe");
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PELDEBEXLicenseMessage.LICENSE_FILE_NAME)));
            var start = new ProcessStartInfo("mono", $"\"{exe}\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                // ReadToEnd returns once the process closes its output, before the exit wait
                // below.
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.Contains(PELDEBEXLicenseMessage.UNABLE_LOAD_LICENSE_FILE, output);
                Assert.DoesNotContain("Now listening", output);
            }
        }
    }
}
