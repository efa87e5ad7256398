/*
 * Contract for syncing ContactLong entities keyed by System.Guid. It extends ISyncEntityService
 * and lists setup from a SyncConfig, a read, a save, an update, a delete, and a string list per
 * entity.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixContactService : ISyncEntityService<System.Guid, ContactLong>
    {
        void Initialize(SyncConfig syncConfig);
        ContactLong Get(System.Guid id);
        ContactLong Save(ContactLong entity);
        ContactLong Update(ContactLong entity);
        void Delete(System.Guid id);
        /// <summary>
        /// Returns a list of strings for one ContactLong; what the strings hold is left to the
        /// implementing class.
        /// </summary>
        IList<string> GetDistinction(ContactLong entity);
    }
}
