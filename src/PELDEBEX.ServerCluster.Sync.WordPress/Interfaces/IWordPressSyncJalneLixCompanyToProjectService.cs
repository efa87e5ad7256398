using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCompanyToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCompanyToProjectService : ISyncEntityService<Guid, EntityRelation>
    {
    }
}
