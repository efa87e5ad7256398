using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixProjectPriorityHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixProjectPriorityHeaderService : ISyncEntityHeaderService<Guid, PELDEBEX.ServerCluster.Entity.ProjectPrioritySyncHeader>
    {
    }
}
