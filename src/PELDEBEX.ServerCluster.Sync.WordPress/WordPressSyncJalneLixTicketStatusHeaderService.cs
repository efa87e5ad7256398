/*
 * Supplies ticket status sync headers to the WordPress sync by handing each load to the injected
 * ticket status header service. Neither load method passes userId on, so results depend only on
 * lastSync or the id list.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTicketStatusHeaderService : WordPressSyncJalneLixEntityHeaderService<Module.TicketStatusSyncHeader>, IWordPressSyncJalneLixTicketStatusHeaderService
    {
        private readonly Module.ITicketStatusSyncHeaderService _ticketStatusSyncHeaderService;

        public WordPressSyncJalneLixTicketStatusHeaderService(Module.ITicketStatusSyncHeaderService ticketStatusSyncHeaderService)
        {
            _ticketStatusSyncHeaderService = ticketStatusSyncHeaderService;
        }

        /// <summary>
        /// Always an empty list: status headers on this side carry no distinguishing values.
        /// </summary>
        public override IList<string> GetDistinctions(Module.TicketStatusSyncHeader entityHeader)
        {
            return new List<string>();
        }

        public override IDictionary<Guid, Module.TicketStatusSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _ticketStatusSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Forwards only idList; the userId parameter is accepted but not used.
        /// </summary>
        public override IDictionary<Guid, Module.TicketStatusSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _ticketStatusSyncHeaderService.LoadAll(idList);
        }
    }
}
