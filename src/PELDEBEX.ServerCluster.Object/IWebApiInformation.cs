/*
 * Holds a settable server name and integer port.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IWebApiInformation
{
    string ServerName { get; set; }

    int Port { get; set; }
}
