/*
 * Contract for syncing ProjectProperty entities keyed by System.Guid. It extends
 * ISyncEntityService and lists setup from a SyncConfig, a read, a save, an update, a delete, and a
 * string list per entity.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixProjectPriorityService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixProjectPriorityService : ISyncEntityService<System.Guid, ProjectProperty>
    {
        void Initialize(SyncConfig syncConfig);
        ProjectProperty Get(System.Guid id);
        /// <summary>
        /// Save and Update each return a ProjectProperty rather than void, so a caller receives an
        /// object back from both writes.
        /// </summary>
        ProjectProperty Save(ProjectProperty entity);
        ProjectProperty Update(ProjectProperty entity);
        void Delete(System.Guid id);
        IList<string> GetDistinction(ProjectProperty entity);
    }
}
