using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a service for synchronizing WordPress objects with JalneLix objects.
    /// </summary>
    public class WordPressSyncJalneLixTicketToContactHeaderService : WordPressSyncJalneLixEntityHeaderService<TicketToContactSyncHeader>, IWordPressSyncJalneLixTicketToContactHeaderService
    {
        private readonly ITicketToContactSyncHeaderService _ticketToContactSyncHeaderService;
        public WordPressSyncJalneLixTicketToContactHeaderService(ITicketToContactSyncHeaderService ticketToContactSyncHeaderService)
        {
            _ticketToContactSyncHeaderService = ticketToContactSyncHeaderService;
        }
        /// <summary>
        /// The userId argument is ignored; headers are loaded for all users changed since lastSync.
        /// </summary>
        public override IDictionary<Guid, TicketToContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _ticketToContactSyncHeaderService.LoadAll(lastSync);
        }
        public override IDictionary<Guid, TicketToContactSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _ticketToContactSyncHeaderService.LoadAll(idList);
        }
        /// <summary>
        /// The key is the JalneLix ticket id and contact id joined by a dash, the same order the
        /// WordPress header service builds from mapped ids, so matching links on both sides compare
        /// equal.
        /// </summary>
        public override IList<string> GetDistinctions(TicketToContactSyncHeader entityHeader)
        {
            var distinction = $"{entityHeader.TicketId}-{entityHeader.ContactId}";
            return new List<string> { distinction };
        }
    }
}
