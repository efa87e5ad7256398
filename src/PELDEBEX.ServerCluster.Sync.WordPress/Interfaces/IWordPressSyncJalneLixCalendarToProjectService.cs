using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCalendarToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCalendarToProjectService : ISyncEntityService<Guid, ItemRelation>
    {
        IList<string> GetDistinction(ItemRelation entity);
    }
}
