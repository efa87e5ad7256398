/*
 * Control surface that can force a sync, cancel one, and read progress entries from a start id.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksSyncControlService
    {
        void ForceSync();

        void Cancel();

        (long, IList<AsyncRequestProgress>) GetProgressList(long startId);
    }
}
