/*
 * Default code step that does nothing. The factory returns it for any version without its own
 * numbered class.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData : IUpdateData
    {
        public void Run(Access access)
        {
        }
    }
}
