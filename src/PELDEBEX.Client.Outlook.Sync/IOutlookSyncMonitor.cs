/*
 * Extends IMonitor with forcing a sync and cancelling one.
 */
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncMonitor : IMonitor
    {
        void ForceSync();
        void Cancel();
    }
}
