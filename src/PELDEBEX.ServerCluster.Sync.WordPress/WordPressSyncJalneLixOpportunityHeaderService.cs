/*
 * Supplies local opportunity sync headers keyed by Guid for the WordPress sync, loading either
 * those changed since a time or those for a list of ids through the opportunity header service.
 * Opportunity headers carry no distinguishing values, so every header yields an empty list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityHeaderService : WordPressSyncJalneLixEntityHeaderService<OpportunitySyncHeader>, IWordPressSyncJalneLixOpportunityHeaderService
    {
        private readonly IOpportunitySyncHeaderService _opportunitySyncHeaderService;

        #region Constructors

        public WordPressSyncJalneLixOpportunityHeaderService(IOpportunitySyncHeaderService opportunitySyncHeaderService)
        {
            _opportunitySyncHeaderService = opportunitySyncHeaderService;
        }
        #endregion

        /// <summary>
        /// The userId parameter belongs to the overridden signature; this lookup filters by
        /// lastSync only, and the id-list overload below likewise uses only the ids.
        /// </summary>
        public override IDictionary<Guid, OpportunitySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _opportunitySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, OpportunitySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _opportunitySyncHeaderService.LoadAll(idList);
        }

        public override IList<string> GetDistinctions(OpportunitySyncHeader entityHeader)
        {
            return new List<string>();
        }
    }
}
