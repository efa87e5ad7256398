/*
 * Adapts the ticket-to-company service to the sync interface for the JalneLix side, forwarding
 * get, save and delete calls to it. Initialization needs no setup, Update returns the given entity
 * without calling the service, and no distinction strings are produced.
 */
#region Packages

using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTicketToCompanyService :
        IWordPressSyncJalneLixTicketToCompanyService
    {
        #region Properties

        private readonly ITicketToCompanyService _ticketToCompanyService;

        #endregion

        #region Constructors

        public WordPressSyncJalneLixTicketToCompanyService(ITicketToCompanyService ticketToCompanyService)
        {
            _ticketToCompanyService = ticketToCompanyService;
        }

        #endregion

        #region Methods

        public void Initialize(SyncConfig syncConfig)
        {
        }

        public TicketToCompany Get(Guid id)
        {
            return _ticketToCompanyService.Get(id: id);
        }

        public TicketToCompany Save(TicketToCompany entity)
        {
            return _ticketToCompanyService.Save(entity);
        }

        /// <summary>
        /// Returns the entity as given; nothing is passed to the underlying service.
        /// </summary>
        public TicketToCompany Update(TicketToCompany entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _ticketToCompanyService.Delete(id: id);
        }

        /// <summary>
        /// An empty list, so this entity adds no distinctions of its own.
        /// </summary>
        public IList<string> GetDistinction(TicketToCompany entity)
        {
            return new List<string>();
        }

        #endregion
    }
}
