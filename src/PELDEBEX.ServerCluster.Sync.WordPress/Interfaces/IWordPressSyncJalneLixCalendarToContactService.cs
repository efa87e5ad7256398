using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCalendarToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCalendarToContactService : ISyncEntityService<Guid, ItemRelation>
    {
        System.Collections.Generic.IList<string> GetDistinction(ItemRelation entity);
    }
}
