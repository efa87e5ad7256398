/*
 * Keeps one agent host and port in static fields shared by all instances. It builds an http base
 * URL only when the host is non-blank and the port is 1–65535, and returns null otherwise.
 */
namespace PELDEBEX.Client.Outlook.Manager;

public class OutlookAgentAddressService : IOutlookAgentAddressService
{
    private static string _host;
    private static int _port;

    public void SetOutlookAgentUrlAddress(string host, int port)
    {
        _host = host;
        _port = port;
    }

    public string GetOutlookAgentUrlAddress()
    {
        if (string.IsNullOrWhiteSpace(_host))
            return null;

        if (_port <= 0 || _port >= 65536)
            return null;

        return $"http://{_host}:{_port}/";
    }
}
