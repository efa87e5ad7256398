using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a service for synchronizing WordPress objects with JalneLix objects.
    /// </summary>
    public class WordPressSyncJalneLixTicketToContactService : IWordPressSyncJalneLixTicketToContactService
    {
        private readonly ITicketToContactService _ticketToContactService;
        public WordPressSyncJalneLixTicketToContactService(ITicketToContactService ticketToContactService)
        {
            _ticketToContactService = ticketToContactService;
        }
        /// <summary>
        /// Nothing is set up from the sync config.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }
        public TicketToContact Get(Guid id)
        {
            return _ticketToContactService.Get(id);
        }
        public TicketToContact Save(TicketToContact entity)
        {
            return _ticketToContactService.Save(entity);
        }
        /// <summary>
        /// Returns the entity unchanged without saving, so updates from WordPress never reach
        /// JalneLix.
        /// </summary>
        public TicketToContact Update(TicketToContact entity)
        {
            return entity;
        }
        public void Delete(Guid id)
        {
            _ticketToContactService.Delete(id);
        }
        /// <summary>
        /// Always returns an empty list, so JalneLix entities give no distinction keys here.
        /// </summary>
        public IList<string> GetDistinction(TicketToContact entity)
        {
            var distinctions = new List<string>();
            return distinctions;
        }
    }
}
