/*
 * Adapts the opportunity-to-note service to the sync framework's JalneLix entity interface. Get,
 * Save and Delete forward to that service unchanged. Initialize does nothing. Update returns its
 * argument without calling the service. GetDistinction yields an empty list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToNoteService :
        IWordPressSyncJalneLixOpportunityToNoteService
    {
        private readonly IOpportunityToNoteService _opportunityToNoteService;

        public WordPressSyncJalneLixOpportunityToNoteService(
            IOpportunityToNoteService opportunityToNoteService)
        {
            _opportunityToNoteService = opportunityToNoteService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
        }

        public OpportunityToNote Get(Guid id)
        {
            return _opportunityToNoteService.Get(id);
        }

        public OpportunityToNote Save(OpportunityToNote entity)
        {
            return _opportunityToNoteService.Save(entity);
        }

        /// <summary>
        /// Returns the same instance without calling the service, so updates made through this path
        /// are not stored here.
        /// </summary>
        public OpportunityToNote Update(OpportunityToNote entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _opportunityToNoteService.Delete(id);
        }

        /// <summary>
        /// A new empty list on each call, so no keys are derived from the entity itself.
        /// </summary>
        public IList<string> GetDistinction(OpportunityToNote entity)
        {
            return new List<string>();
        }
    }
}
