/*
 * Supplies ticket category sync headers to the WordPress sync by handing each load to the injected
 * ticket category header service. Both load methods ignore the userId argument, so every user gets
 * the same result for the same lastSync or id list.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTicketCategoryHeaderService : WordPressSyncJalneLixEntityHeaderService<Module.TicketCategorySyncHeader>, IWordPressSyncJalneLixTicketCategoryHeaderService
    {
        private readonly Module.ITicketCategorySyncHeaderService _ticketCategorySyncHeaderService;

        public WordPressSyncJalneLixTicketCategoryHeaderService(Module.ITicketCategorySyncHeaderService ticketCategorySyncHeaderService)
        {
            _ticketCategorySyncHeaderService = ticketCategorySyncHeaderService;
        }

        /// <summary>
        /// Returns a new empty list, so category headers on this side never contribute any
        /// distinguishing values.
        /// </summary>
        public override IList<string> GetDistinctions(Module.TicketCategorySyncHeader entityHeader)
        {
            return new List<string>();
        }

        public override IDictionary<Guid, Module.TicketCategorySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _ticketCategorySyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Loads headers by id only; userId plays no part in the lookup.
        /// </summary>
        public override IDictionary<Guid, Module.TicketCategorySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _ticketCategorySyncHeaderService.LoadAll(idList);
        }
    }
}
