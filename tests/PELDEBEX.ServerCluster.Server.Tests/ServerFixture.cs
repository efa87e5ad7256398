using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// The server's host composition, started as the program starts it after the licence, on a free port and the
    /// MariaDB of this machine (the connection string "PELDEBEX" of this assembly's config).
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            GlobalConfiguration.Configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["Port"] = port.ToString() })
                .Build();
            Host = ServerHost.Start(GlobalConfiguration.Configuration);
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };
        }

        public ServerHost Host { get; }

        public HttpClient Client { get; }

        public void Dispose()
        {
            Client.Dispose();
            Host.Dispose();
        }
    }
}
