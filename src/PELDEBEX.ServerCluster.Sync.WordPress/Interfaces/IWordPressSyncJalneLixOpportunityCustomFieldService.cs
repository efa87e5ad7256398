using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixOpportunityCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixOpportunityCustomFieldService : ISyncEntityService<System.Guid, OpportunityMeta>
    {
        void Initialize(SyncConfig syncConfig);
        OpportunityMeta Get(System.Guid id);
        OpportunityMeta Save(OpportunityMeta entity);
        OpportunityMeta Update(OpportunityMeta entity);
        void Delete(System.Guid id);
        IList<string> GetDistinction(OpportunityMeta entity);
    }
}
