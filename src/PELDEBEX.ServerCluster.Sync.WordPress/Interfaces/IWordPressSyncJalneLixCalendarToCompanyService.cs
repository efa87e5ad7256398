using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCalendarToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCalendarToCompanyService : ISyncEntityService<Guid, ItemRelation>
    {
        IList<string> GetDistinction(ItemRelation entity);
    }
}
