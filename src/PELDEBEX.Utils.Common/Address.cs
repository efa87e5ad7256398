using System;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Common;
using System.Net;

public static class Address
{
    private static readonly ILogger Log = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    private const string HeadText = "http://";

    public static string GetUrlHead(string url)
    {
        int iIndex = url.IndexOf(HeadText, StringComparison.OrdinalIgnoreCase);

        if (iIndex == -1)
            return null;

        int iLength = url.Substring(iIndex + HeadText.Length).IndexOf('/');

        return iLength == -1 ? url.ToLowerInvariant().ToLowerInvariant() : url.Substring(0, iIndex + iLength + HeadText.Length).ToLowerInvariant();
    }

    public static string ChangeUri(string uri)
    {
        string ip = GetIpFromUri(uri);

        string hostName = GetIpFromHostName(ip) ?? ip;

        // The replacement includes the trailing colon, so only the host before the port is
        // swapped; if the name cannot be resolved, the host is put back unchanged.
        uri = uri.Replace(ip + ":", hostName + ":");

        return uri;
    }

    public static string GetIpFromHostName(string hostName)
    {
        char[] chs = ".".ToCharArray();

        // A name with exactly four dot-separated parts is taken as an IPv4 address and is not
        // looked up; otherwise the first DNS address is used, and any lookup error yields null.
        if (hostName.Split(chs).Length == 4)
        {
            return hostName;
        }
        else
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostEntry(hostName).AddressList;

                return addresses.Length == 0 ? null : addresses[0].ToString();
            }
            catch
            {
                return null;
            }
        }
    }

    public static string GetIpFromUri(string uri)
    {
        string strTemp = uri;

        return strTemp.Substring(strTemp.IndexOf("//", StringComparison.Ordinal) + 2,
            strTemp.LastIndexOf(":", StringComparison.Ordinal) - strTemp.IndexOf("//", StringComparison.Ordinal) - 2);
    }

    public static IPAddress[] GetIpsFromHostName(string hostName) => Dns.GetHostEntry(hostName).AddressList;

    public static string GetLocalIP() => GetIpFromHostName(Dns.GetHostName());

    public static string GetLocalHostName() => Dns.GetHostName();

    /// <summary>
    /// Takes exactly the four characters after the last colon, e.g. "host:8080/x" gives "8080".
    /// </summary>
    public static string GetPortFromUri(string uri) => uri.Substring(uri.LastIndexOf(":", StringComparison.Ordinal) + 1, 4);

    public static bool TestConnection(string ipStr, int port)
    {
        if (string.IsNullOrEmpty(ipStr) || port <= 0)
        {
            Log.LogDebug("create socket TestConnection invalid ipAddress:{ip} port:{port}", ipStr, port);

            return false;
        }

        try
        {
            // This constructor connects at once, so a refused or unreachable endpoint throws and
            // is logged below as false.
            using (TcpClient tcpClient = new TcpClient(ipStr, port))
            {
                bool result = tcpClient.Connected;

                Log.LogDebug("create socket TestConnection is:{isOpen}", tcpClient.Connected ? "open" : "close");

                return result;
            }
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "create socket TestConnection error");

            return false;
        }
    }
}
