/*
 * Loads local opportunity type sync headers, keyed by Guid, for the WordPress sync. It forwards
 * each request to IOpportunityTypeSyncHeaderService, selecting either by last-sync time or by id
 * list. It uses Name as each header's only distinction.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityTypeHeaderService : WordPressSyncJalneLixEntityHeaderService<OpportunityTypeSyncHeader>, IWordPressSyncJalneLixOpportunityTypeHeaderService
    {
        private readonly IOpportunityTypeSyncHeaderService _opportunityTypeSyncHeaderService;

        public WordPressSyncJalneLixOpportunityTypeHeaderService(IOpportunityTypeSyncHeaderService opportunityTypeSyncHeaderService)
        {
            _opportunityTypeSyncHeaderService = opportunityTypeSyncHeaderService;
        }

        /// <summary>
        /// userId is part of the overridden signature but is not forwarded; only lastSync reaches
        /// LoadAll.
        /// </summary>
        public override IDictionary<Guid, OpportunityTypeSyncHeader> LoadAllHeaders(
            Guid userId,
            DateTime lastSync
        )
        {
            return _opportunityTypeSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// userId is dropped here too, and idList is passed to LoadAll unchanged.
        /// </summary>
        public override IDictionary<Guid, OpportunityTypeSyncHeader> LoadAllHeadersById(
            Guid userId,
            IList<Guid> idList
        )
        {
            return _opportunityTypeSyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// A one-element list, so headers are told apart by Name alone.
        /// </summary>
        public override IList<string> GetDistinctions(OpportunityTypeSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name,
            };
        }
    }
}
