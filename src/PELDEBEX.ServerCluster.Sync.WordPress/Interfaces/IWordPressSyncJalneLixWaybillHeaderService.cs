using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixWaybillHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixWaybillHeaderService : ISyncEntityHeaderService<Guid, WaybillSyncHeader>
    {
    }
}
