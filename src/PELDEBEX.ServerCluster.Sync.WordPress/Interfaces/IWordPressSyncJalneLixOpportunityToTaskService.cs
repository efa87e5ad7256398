using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixOpportunityToTaskService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixOpportunityToTaskService : ISyncEntityService<Guid, OpportunityToTask>
    {
        void Initialize(SyncConfig syncConfig);
        OpportunityToTask Get(Guid id);
        OpportunityToTask Save(OpportunityToTask entity);
        OpportunityToTask Update(OpportunityToTask entity);
        void Delete(Guid id);
        IList<string> GetDistinction(OpportunityToTask entity);
    }
}
