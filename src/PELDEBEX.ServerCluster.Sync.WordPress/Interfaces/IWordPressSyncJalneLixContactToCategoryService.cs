using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixContactToCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixContactToCategoryService : ISyncEntityService<Guid, EntityRelation>
    {
        IList<string> GetDistinction(EntityRelation entity);
    }
}
