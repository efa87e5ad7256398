/*
 * Finds free local ports from a snapshot of the machine's active TCP connections, TCP listeners
 * and UDP listeners, merged into one set of port numbers and combined with a caller's reserved
 * list. The snapshot is taken on each call, so a port may be claimed afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace PELDEBEX.Utils.Common;

public class PortUtilities : IPortUtilities
{
    public bool IsPortAvailable(int port) => IsPortAvailable(port, new List<int>());

    /// <param name="port">port to check</param>
    /// <param name="reservedPorts">list of ports</param>
    /// <returns>port use or not</returns>
    public bool IsPortAvailable(int port, ICollection<int> reservedPorts) => !GetUsedPorts().Contains(port) && !reservedPorts.Contains(port);

    public int GetAvailableTcpPort() => GetAvailableTcpPort(new List<int>());

    public int GetAvailableTcpPort(ICollection<int> reservedPorts) => GetAvailableTcpPort(reservedPorts, GetUsedPorts());

    public int GetAvailableTcpPort(ICollection<int> reservedPorts, ICollection<int> usedPorts)
    {
        // Scans upward from 8001 and returns the first port found in neither collection, or 0 when
        // 8001 through 65534 are all taken.
        for (int i = 8001; i < 65535; i++)
            if (!usedPorts.Contains(i) && !reservedPorts.Contains(i))
                return i;

        return 0;
    }

    public ISet<int> GetUsedPorts()
    {
        IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

        var tcpConnectionInfomations = ipGlobalProperties.GetActiveTcpConnections();
        // The hash set drops ports that appear as both a connection and a listener, and TCP and
        // UDP numbers share it.
        ISet<int> ports = new HashSet<int>();
        foreach (var info in tcpConnectionInfomations)
        {
            // All local ports are collected, so IsPortAvailable can check a port in any range.
            ports.Add(info.LocalEndPoint.Port);
        }

        var ipEndPoints = ipGlobalProperties.GetActiveTcpListeners();
        foreach (var ipEndPoint in ipEndPoints)
        {
            ports.Add(ipEndPoint.Port);
        }

        ipEndPoints = ipGlobalProperties.GetActiveUdpListeners();
        foreach (var ipEndPoint in ipEndPoints)
        {
            ports.Add(ipEndPoint.Port);
        }

        return ports;
    }
}
