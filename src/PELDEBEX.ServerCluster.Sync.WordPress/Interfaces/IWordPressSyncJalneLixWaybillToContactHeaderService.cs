using System;
using PELDEBEX.ServerCluster.Module;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixWaybillToContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixWaybillToContactHeaderService : ISyncEntityHeaderService<Guid, WaybillToContactSyncHeader>
    {
    }
}
