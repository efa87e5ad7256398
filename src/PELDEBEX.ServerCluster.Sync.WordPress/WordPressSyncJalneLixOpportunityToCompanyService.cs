/*
 * Gives the sync logic access to JalneLix opportunity-to-company links, delegating Get, Save and
 * Delete to IOpportunityToCompanyService.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToCompanyService : IWordPressSyncJalneLixOpportunityToCompanyService
    {
        private readonly IOpportunityToCompanyService _opportunityToCompanyService;

        public WordPressSyncJalneLixOpportunityToCompanyService(IOpportunityToCompanyService opportunityToCompanyService)
        {
            _opportunityToCompanyService = opportunityToCompanyService;
        }

        /// <summary>
        /// There is nothing to set up, and the SyncConfig is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public OpportunityToCompany Get(Guid id)
        {
            return _opportunityToCompanyService.Get(id);
        }

        public OpportunityToCompany Save(OpportunityToCompany entity)
        {
            return _opportunityToCompanyService.Save(entity);
        }

        /// <summary>
        /// Returns the entity as given without calling the underlying service, so an update
        /// persists nothing.
        /// </summary>
        public OpportunityToCompany Update(OpportunityToCompany entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _opportunityToCompanyService.Delete(id);
        }

        /// <summary>
        /// Returns an empty list for every entity.
        /// </summary>
        public IList<string> GetDistinction(OpportunityToCompany entity)
        {
            return new List<string>();
        }
    }
}
