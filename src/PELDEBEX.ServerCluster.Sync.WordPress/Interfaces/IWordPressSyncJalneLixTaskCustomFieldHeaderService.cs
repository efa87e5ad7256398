using System;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaskCustomFieldHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaskCustomFieldHeaderService : ISyncEntityHeaderService<Guid, TaskMetaSyncHeader>
    {
    }
}
