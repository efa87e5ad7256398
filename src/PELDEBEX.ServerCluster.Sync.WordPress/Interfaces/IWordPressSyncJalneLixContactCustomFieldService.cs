using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixContactCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixContactCustomFieldService : ISyncEntityService<Guid, ContactMeta>
    {
        void Initialize(SyncConfig syncConfig);
        ContactMeta Get(Guid id);
        ContactMeta Save(ContactMeta jalneLixEntity);
        ContactMeta Update(ContactMeta jalneLixEntity);
        void Delete(Guid id);
        IList<string> GetDistinction(ContactMeta entity);
    }
}
