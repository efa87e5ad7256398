using System;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixProjectCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixProjectCustomFieldService : ISyncEntityService<Guid, ProjectMeta>
    {
    }
}
