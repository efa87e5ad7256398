/*
 * Supplies JalneLix-side sync headers for opportunity-to-project links. It forwards loads to the
 * opportunity-to-project header service and builds the distinction keys used to match these
 * headers with WordPress ones.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToProjectHeaderService :
        WordPressSyncJalneLixEntityHeaderService<OpportunityToProjectSyncHeader>,
        IWordPressSyncJalneLixOpportunityToProjectHeaderService
    {
        private readonly IOpportunityToProjectSyncHeaderService _opportunityToProjectSyncHeaderService;

        public WordPressSyncJalneLixOpportunityToProjectHeaderService(IOpportunityToProjectSyncHeaderService opportunityToProjectSyncHeaderService)
        {
            _opportunityToProjectSyncHeaderService = opportunityToProjectSyncHeaderService;
        }

        /// <summary>
        /// The user ID is ignored in both loads, so every user gets the same headers.
        /// </summary>
        public override IDictionary<Guid, OpportunityToProjectSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _opportunityToProjectSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, OpportunityToProjectSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _opportunityToProjectSyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// The key is the opportunity Guid, a hyphen, then the project Guid, the same layout the
        /// WordPress-side header service builds after mapping its IDs.
        /// </summary>
        public override IList<string> GetDistinctions(OpportunityToProjectSyncHeader entityHeader)
        {
            string distinction = $"{entityHeader.OpportunityId}-{entityHeader.ProjectId}";
            return new List<string>()
            {
                distinction
            };
        }
    }
}
