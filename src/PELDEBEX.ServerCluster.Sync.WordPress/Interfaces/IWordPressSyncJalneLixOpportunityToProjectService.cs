using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixOpportunityToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixOpportunityToProjectService : ISyncEntityService<Guid, OpportunityToProject>
    {
        void Initialize(SyncConfig syncConfig);
        OpportunityToProject Get(Guid id);
        OpportunityToProject Save(OpportunityToProject entity);
        OpportunityToProject Update(OpportunityToProject entity);
        void Delete(Guid id);
        IList<string> GetDistinction(OpportunityToProject entity);
    }
}
