using System.Net;
using System.Net.Sockets;

namespace PELDEBEX
{
    /// <summary>
    /// The test projects' loopback ports, for the servers and programs that their tests start (this file is linked
    /// into each such project).
    /// </summary>
    internal static class Loopback
    {
        /// <summary>A loopback port that no one listens on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
