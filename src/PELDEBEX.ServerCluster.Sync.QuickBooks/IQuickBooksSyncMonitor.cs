/*
 * Monitor that can cancel its work and report the AccountBase being synced.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksSyncMonitor : IMonitor
    {
        void Cancel();

        AccountBase GetSyncedAccount();
    }
}
