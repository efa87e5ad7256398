using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Thin adapter from the sync engine to the JalneLix link service. Links can only be created or
    /// deleted.
    /// </summary>
    public class WordPressSyncJalneLixOpportunityToTaskService : IWordPressSyncJalneLixOpportunityToTaskService
    {
        private readonly IOpportunityToTaskService _opportunityToTaskService;

        public WordPressSyncJalneLixOpportunityToTaskService(
            IOpportunityToTaskService opportunityToTaskService)
        {
            _opportunityToTaskService = opportunityToTaskService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
            //No service initialized
        }

        public OpportunityToTask Get(Guid id)
        {
            return _opportunityToTaskService.Get(id);
        }

        public OpportunityToTask Save(OpportunityToTask entity)
        {
            return _opportunityToTaskService.Save(entity);
        }

        /// <summary>
        /// Nothing is persisted here. The entity comes back unchanged, so an edit made on either
        /// side never reaches the store.
        /// </summary>
        public OpportunityToTask Update(OpportunityToTask entity)
        {
            //This object cannot be updated and it doesn't have a name. Return entity.
            return entity;
        }

        public void Delete(Guid id)
        {
            _opportunityToTaskService.Delete(id);
        }

        /// <summary>
        /// An empty list means this entity gives no name-based match. Matching relies on the header
        /// keys instead.
        /// </summary>
        public IList<string> GetDistinction(OpportunityToTask entity)
        {
            //This entity has no name. It has the id of two other objects.
            return new List<string>();
        }
    }
}
