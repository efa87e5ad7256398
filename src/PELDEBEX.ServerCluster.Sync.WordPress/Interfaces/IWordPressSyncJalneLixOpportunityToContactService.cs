using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixOpportunityToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixOpportunityToContactService : ISyncEntityService<Guid, OpportunityToContact>
    {
        void Initialize(SyncConfig syncConfig);
        OpportunityToContact Get(Guid id);
        OpportunityToContact Save(OpportunityToContact entity);
        OpportunityToContact Update(OpportunityToContact entity);
        void Delete(Guid id);
        IList<string> GetDistinction(OpportunityToContact entity);
    }
}
