using System;
using PELDEBEX.ServerCluster.DatabaseAccess;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaskTypeService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaskTypeService : ISyncEntityService<Guid,TaskType>
    {
    }
}
