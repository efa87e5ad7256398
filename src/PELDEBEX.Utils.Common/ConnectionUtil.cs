/*
 * Resolves a host and tries each IPv4 address, first on a TCP port and then, while no TCP connect
 * has yet succeeded, on an HTTP port. It reports which kinds connected and an address that did.
 * The out flags persist across addresses, so once a TCP connect succeeds, later addresses are only
 * tried on the TCP port.
 */
using System.Net;
using System.Net.Sockets;

namespace PELDEBEX.Utils.Common;

public class ConnectionUtil
{
    #region Methods

    public static bool TryConnect(string ip, int tcpPort, int httpPort, out IPAddress ipAddress, out bool ifTcpSuccessful, out bool ifHttpSuccessful)
    {
        ifTcpSuccessful = false;
        ifHttpSuccessful = false;
        ipAddress = null;

        // Out-of-range ports become -1; a -1 TCP port is skipped, while a -1 HTTP port makes
        // building the endpoint throw, which is caught as a failure.
        if (tcpPort < 1 || tcpPort > 65535) { tcpPort = -1; }
        if (httpPort < 1 || httpPort > 65535) { httpPort = -1; }

        IPAddress[] ipList;

        try
        {
            ipList = Dns.GetHostAddresses(ip);
        }
        catch
        {
            // A DNS failure returns false with all outputs left at their defaults.
            return false;
        }

        foreach (IPAddress IP in ipList)
        {
            if (IP.AddressFamily == AddressFamily.InterNetwork)
            {
                if (tcpPort != -1)
                {
                    try
                    {
                        using TcpClient tcpClient = new TcpClient
                        {
                            ReceiveTimeout = 15000,
                            SendTimeout = 15000
                        };

                        // The 15-second timeouts govern reads and writes, not this Connect call.
                        tcpClient.Connect(new IPEndPoint(IP, tcpPort));

                        using var stream = tcpClient.GetStream();

                        tcpClient.Close();

                        ifTcpSuccessful = true;

                        // Later successes overwrite this, so the last address that connected is
                        // the one reported.
                        ipAddress = IP;
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }

                if (!ifTcpSuccessful)
                {
                    try
                    {
                        using TcpClient tcpClient = new TcpClient
                        {
                            ReceiveTimeout = 15000,
                            SendTimeout = 15000
                        };

                        tcpClient.Connect(new IPEndPoint(IP, httpPort));

                        using var stream = tcpClient.GetStream();

                        tcpClient.Close();

                        ifHttpSuccessful = true;

                        ipAddress = IP;
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
            }
        }

        return ifTcpSuccessful || ifHttpSuccessful;
    }

    #endregion Methods
}
