using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaskToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaskToProjectService : ISyncEntityService<Guid, TaskToProject>
    {
        void Initialize(SyncConfig syncConfig);
        TaskToProject Get(Guid id);
        TaskToProject Save(TaskToProject entity);
        TaskToProject Update(TaskToProject entity);
        void Delete(Guid id);
        IList<string> GetDistinction(TaskToProject entity);
    }
}
