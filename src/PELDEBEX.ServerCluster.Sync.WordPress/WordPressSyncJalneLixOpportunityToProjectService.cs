/*
 * Adapts the opportunity-to-project service to the interface the sync pipeline uses for
 * JalneLix-side entities; get, save and delete are passed straight through.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToProjectService :
        IWordPressSyncJalneLixOpportunityToProjectService
    {
        private readonly IOpportunityToProjectService _opportunityToProjectService;

        public WordPressSyncJalneLixOpportunityToProjectService(IOpportunityToProjectService opportunityToProjectService)
        {
            _opportunityToProjectService = opportunityToProjectService;
        }

        /// <summary>
        /// Does nothing, and the config is not used.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public OpportunityToProject Get(Guid id)
        {
            return _opportunityToProjectService.Get(id);
        }

        public OpportunityToProject Save(OpportunityToProject entity)
        {
            return _opportunityToProjectService.Save(entity);
        }

        /// <summary>
        /// Returns the entity unchanged without persisting it, so only Save writes a link.
        /// </summary>
        public OpportunityToProject Update(OpportunityToProject entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _opportunityToProjectService.Delete(id);
        }

        /// <summary>
        /// Always returns an empty list, so this service gives links no distinction key.
        /// </summary>
        public IList<string> GetDistinction(OpportunityToProject entity)
        {
            return new List<string>();
        }
    }
}
