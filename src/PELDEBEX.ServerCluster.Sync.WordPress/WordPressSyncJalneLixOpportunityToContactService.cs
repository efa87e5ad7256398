/*
 * Adapts the opportunity-to-contact service to the sync framework's JalneLix entity interface.
 * Get, Save and Delete forward to that service unchanged. Initialize does nothing. Update hands
 * back its argument without calling the service. GetDistinction returns an empty list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToContactService :
        IWordPressSyncJalneLixOpportunityToContactService
    {
        private readonly IOpportunityToContactService _opportunityToContactService;

        public WordPressSyncJalneLixOpportunityToContactService(
            IOpportunityToContactService opportunityToContactService)
        {
            _opportunityToContactService = opportunityToContactService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
        }

        public OpportunityToContact Get(Guid id)
        {
            return _opportunityToContactService.Get(id);
        }

        public OpportunityToContact Save(OpportunityToContact entity)
        {
            return _opportunityToContactService.Save(entity);
        }

        /// <summary>
        /// Returns the same instance without calling the service, so updates made through this path
        /// are not stored here.
        /// </summary>
        public OpportunityToContact Update(OpportunityToContact entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _opportunityToContactService.Delete(id);
        }

        /// <summary>
        /// A new empty list on each call, so no keys are derived from the entity itself.
        /// </summary>
        public IList<string> GetDistinction(OpportunityToContact entity)
        {
            return new List<string>();
        }
    }
}
