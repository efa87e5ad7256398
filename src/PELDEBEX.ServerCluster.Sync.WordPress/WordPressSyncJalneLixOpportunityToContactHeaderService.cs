/*
 * Supplies JalneLix-side sync headers for opportunity-to-contact links, keyed by Guid. They are
 * loaded from the opportunity-to-contact sync header service, either since a last sync time or for
 * an id list. Each header gets one distinction key built from its opportunity and contact ids. The
 * userId parameters are accepted to fit the base signature but are not forwarded.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToContactHeaderService :
        WordPressSyncJalneLixEntityHeaderService<OpportunityToContactSyncHeader>,
        IWordPressSyncJalneLixOpportunityToContactHeaderService
    {
        private readonly IOpportunityToContactSyncHeaderService _opportunityToContactSyncHeaderService;

        public WordPressSyncJalneLixOpportunityToContactHeaderService(
            IOpportunityToContactSyncHeaderService opportunityToContactSyncHeaderService)
        {
            _opportunityToContactSyncHeaderService = opportunityToContactSyncHeaderService;
        }

        /// <summary>
        /// userId is ignored. The query depends on lastSync alone.
        /// </summary>
        public override IDictionary<Guid, OpportunityToContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _opportunityToContactSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, OpportunityToContactSyncHeader> LoadAllHeadersById(Guid userId,
            IList<Guid> idList)
        {
            return _opportunityToContactSyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// Returns a single key per header. For example, opportunity A with contact B gives "A-B",
        /// with each Guid in its default string form.
        /// </summary>
        public override IList<string> GetDistinctions(OpportunityToContactSyncHeader entityHeader)
        {
            var distinctions = new List<string>();
            var distinction = $"{entityHeader.OpportunityId}-{entityHeader.ContactId}";
            distinctions.Add(distinction);
            return distinctions;
        }
    }
}
