using System;
using System.Threading;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.Utils.Configuration;
using PELDEBEX.Utils.LogProvider;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The server's start: settings (Server.config beside the program), logging, the licence (a missing or
    /// invalid licence file stops the process here), then the host composition until Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var configuration = GlobalConfigurationUtils.InitConfiguration(typeof(Program).Assembly, null, "Server.config");
            LogProviderUtils.InitLogging(configuration);

            License.Monitor.InstanceOf(new LicenseFile(), new ClientLicenseManager()).StartMonitor();

            var stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            using (ServerHost.Start(configuration))
            {
                stopped.WaitOne();
            }
        }
    }
}
