using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Autofac;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace PELDEBEX.Client.Outlook.Manager.Tests
{
    /// <summary>
    /// The manager's services as AddOutlookManagerDependency registers them, and an Outlook agent that the
    /// manager itself starts (PELDEBEX.Client.Outlook.exe under mono, its store in a fresh folder) on a loopback port.
    /// </summary>
    public sealed class ManagerFixture : IDisposable
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "outlook-manager-tests-" + Guid.NewGuid().ToString("N"));

        public ManagerFixture()
        {
            // The agent, started by Process.Start, inherits these.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            var builder = new ContainerBuilder();
            builder.RegisterInstance<ILoggerFactory>(NullLoggerFactory.Instance);
            builder.AddOutlookManagerDependency();
            Container = builder.Build();
            Url = StartAgent(Resolve<IOutlookAgentManageService>());
        }

        public IContainer Container { get; }

        public string Url { get; }

        public T Resolve<T>() => Container.Resolve<T>();

        /// <summary>Starts an agent through the manager on a free port and waits until it answers; returns its address.</summary>
        public static string StartAgent(IOutlookAgentManageService manager)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELDEBEX.Client.Outlook.exe");
            manager.StartAgent(port, IntPtr.Size * 8, exe, allowMultipleOutlookAgent: true).Wait();
            var url = $"http://{OutlookSyncConstants.Host}:{port}/";
            for (var deadline = DateTime.UtcNow.AddSeconds(90); DateTime.UtcNow < deadline; Thread.Sleep(250))
            {
                if (manager.IsAgentRunning(url).Result)
                    return url;
            }
            throw new InvalidOperationException("The Outlook agent did not answer on port " + port);
        }

        public void Dispose()
        {
            try
            {
                Resolve<IOutlookAgentManageService>().StopAgent(Url).Wait();
            }
            catch (AggregateException)
            {
                // already gone
            }
            Container.Dispose();
            try
            {
                Directory.Delete(Home, true);
            }
            catch (IOException)
            {
                // left for the system's temporary-file cleanup
            }
        }
    }
}
