/*
 * Checks and chooses TCP ports; the longer overloads also take collections of reserved and used
 * ports, and GetUsedPorts returns a set.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.Common
{
    public interface IPortUtilities
    {
        bool IsPortAvailable(int port);

        bool IsPortAvailable(int port, ICollection<int> reservedPorts);

        int GetAvailableTcpPort();

        int GetAvailableTcpPort(ICollection<int> reservedPorts);

        int GetAvailableTcpPort(ICollection<int> reservedPorts, ICollection<int> usedPorts);

        ISet<int> GetUsedPorts();
    }
}
