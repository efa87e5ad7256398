/*
 * Runs a QuickBooks synchronization for one user and reports a boolean outcome asynchronously.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Helpers
{
    public interface IQuickBooksSyncronizationProvider
    {
        Task<bool> ExecuteForUser(UserShort jalnelixUser);
    }
}
