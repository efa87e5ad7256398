/*
 * Supplies JalneLix ticket sync headers to the WordPress sync by passing each load straight to the
 * injected ticket header service. Each header is matched against WordPress records by a single key
 * built from its ticket id.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a service for synchronizing WordPress objects with JalneLix objects.
    /// </summary>
    public class WordPressSyncJalneLixTicketHeaderService : WordPressSyncJalneLixEntityHeaderService<TicketSyncHeader>, IWordPressSyncJalneLixTicketHeaderService
    {
        private readonly ITicketSyncHeaderService _ticketSyncHeaderService;
        public WordPressSyncJalneLixTicketHeaderService(ITicketSyncHeaderService ticketSyncHeaderService)
        {
            _ticketSyncHeaderService = ticketSyncHeaderService;
        }
        /// <summary>
        /// The userId argument is not passed on, so headers are selected only by the last-sync
        /// time.
        /// </summary>
        public override IDictionary<Guid, TicketSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _ticketSyncHeaderService.LoadAll(lastSync);
        }
        public override IDictionary<Guid, TicketSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _ticketSyncHeaderService.LoadAll(idList);
        }
        public override IList<string> GetDistinctions(TicketSyncHeader entityHeader)
        {
            // This returns a one-element list holding the ticket Guid in its default string form,
            // with no contact or other part.
            return new List<string> { entityHeader.TicketId.ToString() };
        }
    }
}
