using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixProjectTypeService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixProjectTypeService : ISyncEntityService<Guid, ProjectType>
    {
        void Initialize(SyncConfig syncConfig);
        ProjectType Get(Guid id);
        ProjectType Save(ProjectType entity);
        ProjectType Update(ProjectType entity);
        void Delete(Guid id);
        IList<string> GetDistinction(ProjectType entity);
    }
}
