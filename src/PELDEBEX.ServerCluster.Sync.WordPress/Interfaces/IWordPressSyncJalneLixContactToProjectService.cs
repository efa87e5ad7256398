using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixContactToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixContactToProjectService : ISyncEntityService<Guid, EntityRelation>
    {
        IList<string> GetDistinction(EntityRelation entity);
    }
}
