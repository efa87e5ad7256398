using System;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixProjectStatusService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixProjectStatusService : ISyncEntityService<System.Guid, ProjectProperty>
    {
        void Initialize(SyncConfig syncConfig);
        ProjectProperty Get(System.Guid id);
        ProjectProperty Save(ProjectProperty entity);
        ProjectProperty Update(ProjectProperty entity);
        void Delete(System.Guid id);
        System.Collections.Generic.IList<string> GetDistinction(ProjectProperty entity);
    }
}
