/*
 * Supplies JalneLix-side headers for opportunity-to-company links to the WordPress sync header
 * base class, keyed by Guid. It loads them through the opportunity-to-company sync header service
 * either by change time or by id list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToCompanyHeaderService : WordPressSyncJalneLixEntityHeaderService<OpportunityToCompanySyncHeader>, IWordPressSyncJalneLixOpportunityToCompanyHeaderService
    {
        private readonly IOpportunityToCompanySyncHeaderService _opportunityToCompanySyncHeaderService;

        public WordPressSyncJalneLixOpportunityToCompanyHeaderService(IOpportunityToCompanySyncHeaderService opportunityToCompanySyncHeaderService)
        {
            _opportunityToCompanySyncHeaderService = opportunityToCompanySyncHeaderService;
        }

        /// <summary>
        /// userId is not passed on, so no per-user filter is applied in either overload.
        /// </summary>
        public override IDictionary<Guid, OpportunityToCompanySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _opportunityToCompanySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, OpportunityToCompanySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _opportunityToCompanySyncHeaderService.LoadAll(idList);
        }

        public override IList<string> GetDistinctions(OpportunityToCompanySyncHeader entityHeader)
        {
            // Uses the same "opportunity,company" layout that the WordPress-side header service
            // builds after mapping its ids, so one link gives one string on both sides.
            var distinction = $"{entityHeader.OpportunityId},{entityHeader.CompanyId}";

            return new List<string>{ distinction };
        }
    }
}
