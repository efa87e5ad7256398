using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCompanyToCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCompanyToCategoryService : ISyncEntityService<Guid, EntityRelation>
    {
        IList<string> GetDistinction(EntityRelation entity);
    }
}
