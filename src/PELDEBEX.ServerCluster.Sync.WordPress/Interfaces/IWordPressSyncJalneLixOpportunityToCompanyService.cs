using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixOpportunityToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixOpportunityToCompanyService : ISyncEntityService<Guid, OpportunityToCompany>
    {
        void Initialize(SyncConfig syncConfig);
        OpportunityToCompany Get(Guid id);
        OpportunityToCompany Save(OpportunityToCompany entity);
        OpportunityToCompany Update(OpportunityToCompany entity);
        void Delete(Guid id);
        IList<string> GetDistinction(OpportunityToCompany entity);
    }
}
