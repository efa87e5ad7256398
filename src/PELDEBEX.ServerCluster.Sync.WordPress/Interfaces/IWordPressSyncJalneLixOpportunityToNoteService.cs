using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixOpportunityToNoteService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixOpportunityToNoteService : ISyncEntityService<Guid, OpportunityToNote>
    {
        void Initialize(SyncConfig syncConfig);
        OpportunityToNote Get(Guid id);
        OpportunityToNote Save(OpportunityToNote entity);
        OpportunityToNote Update(OpportunityToNote entity);
        void Delete(Guid id);
        IList<string> GetDistinction(OpportunityToNote entity);
    }
}
