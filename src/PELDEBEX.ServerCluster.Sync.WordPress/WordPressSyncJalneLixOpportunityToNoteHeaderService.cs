/*
 * Supplies JalneLix-side sync headers for opportunity-to-note links, keyed by Guid. They are
 * loaded from the opportunity-to-note sync header service, either since a last sync time or for an
 * id list. Each header gets one "opportunityId-noteId" key, the same form the WordPress-side
 * header service builds after translating its ids. The userId parameters are not forwarded.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityToNoteHeaderService :
        WordPressSyncJalneLixEntityHeaderService<OpportunityToNoteSyncHeader>,
        IWordPressSyncJalneLixOpportunityToNoteHeaderService
    {
        private readonly IOpportunityToNoteSyncHeaderService _opportunityToNoteSyncHeaderService;

        public WordPressSyncJalneLixOpportunityToNoteHeaderService(
            IOpportunityToNoteSyncHeaderService opportunityToNoteSyncHeaderService)
        {
            _opportunityToNoteSyncHeaderService = opportunityToNoteSyncHeaderService;
        }

        /// <summary>
        /// userId is ignored. The query depends on lastSync alone.
        /// </summary>
        public override IDictionary<Guid, OpportunityToNoteSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _opportunityToNoteSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, OpportunityToNoteSyncHeader> LoadAllHeadersById(Guid userId,
            IList<Guid> idList)
        {
            return _opportunityToNoteSyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// Opportunity first, then note. For example, Guids A and B give "A-B". Reversing the order
        /// would stop these keys from matching the WordPress-side ones.
        /// </summary>
        public override IList<string> GetDistinctions(OpportunityToNoteSyncHeader entityHeader)
        {
            var distinctions = new List<string>();
            var distinction = $"{entityHeader.OpportunityId}-{entityHeader.NoteId}";
            distinctions.Add(distinction);
            return distinctions;
        }
    }
}
