/*
 * Supplies JalneLix-side link headers, keyed by Guid, by delegating to the link header service. It
 * also builds one comparison key per link from the link's two Guids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// JalneLix-side header loading for links. The userId argument is ignored, so headers are loaded
    /// for all users.
    /// </summary>
    public class WordPressSyncJalneLixOpportunityToTaskHeaderService :
        WordPressSyncJalneLixEntityHeaderService<OpportunityToTaskSyncHeader>,
        IWordPressSyncJalneLixOpportunityToTaskHeaderService
    {
        /// <summary>
        /// Source of all headers; both load methods pass their filter through to it unchanged.
        /// </summary>
        private readonly IOpportunityToTaskSyncHeaderService _opportunityToTaskSyncHeaderService;

        public WordPressSyncJalneLixOpportunityToTaskHeaderService(IOpportunityToTaskSyncHeaderService opportunityToTaskSyncHeaderService)
        {
            _opportunityToTaskSyncHeaderService = opportunityToTaskSyncHeaderService;
        }

        public override IDictionary<Guid, OpportunityToTaskSyncHeader> LoadAllHeaders(
            Guid userId, DateTime lastSync)
        {
            return _opportunityToTaskSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, OpportunityToTaskSyncHeader> LoadAllHeadersById(
            Guid userId, IList<Guid> idList)
        {
            return _opportunityToTaskSyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// Must match the WordPress side's key exactly, so that the same link compares equal on
        /// both sides. Guids print in the default hyphenated form, so each key is o, 36 characters,
        /// _t and 36 more: 76 characters in all.
        /// </summary>
        public override IList<string> GetDistinctions(OpportunityToTaskSyncHeader entityHeader)
        {
            var s = String.Format("o{0}_t{1}", entityHeader.OpportunityId, entityHeader.TaskId);
            return new List<string> { s };
        }
    }
}
