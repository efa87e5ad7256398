using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaskCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaskCustomFieldService : ISyncEntityService<Guid, MetaData.TaskMeta>
    {
        void Initialize(SyncConfig syncConfig);
        MetaData.TaskMeta Get(Guid id);
        MetaData.TaskMeta Save(MetaData.TaskMeta entity);
        MetaData.TaskMeta Update(MetaData.TaskMeta entity);
        void Delete(Guid id);
        IList<string> GetDistinction(MetaData.TaskMeta entity);
    }
}
