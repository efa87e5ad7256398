using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaskToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaskToContactService : ISyncEntityService<Guid, TaskToContact>
    {
        void Initialize(SyncConfig syncConfig);
        TaskToContact Get(Guid id);
        TaskToContact Save(TaskToContact entity);
        TaskToContact Update(TaskToContact entity);
        void Delete(Guid id);
        System.Collections.Generic.IList<string> GetDistinction(TaskToContact entity);
    }
}
