using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaskToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaskToCompanyService : ISyncEntityService<Guid, TaskToCompany>
    {
        void Initialize(SyncConfig syncConfig);
        TaskToCompany Get(Guid id);
        TaskToCompany Save(TaskToCompany entity);
        TaskToCompany Update(TaskToCompany entity);
        void Delete(Guid id);
        IList<string> GetDistinction(TaskToCompany entity);
    }
}
