/*
 * Extends the account component contract with a name-keyed table of auto-sync flags and intervals,
 * a completion event carrying its arguments, a settable running flag, and Stop.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface IDefaultAccountAsyncComponentService : IDefaultAccountComponentService
    {
        IReadOnlyDictionary<string, (bool autoSync, TimeSpan interval)> PreSyncComponents { get; }

        event Action<AsyncComponentFinishEventArgs> AsyncComponentFinishEvent;

        bool IsRunning { get; set; }

        void Stop();
    }
}
