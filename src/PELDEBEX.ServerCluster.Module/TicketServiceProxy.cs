/*
 * Exposes the ticket service through the generic entity service proxy, paired with a ticket
 * message service, and adds a direct pass-through for loading all entities linked to one ticket.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class TicketServiceProxy : EntityServiceProxy<Ticket, TicketListView, ITicketService, ITicketMessageService>, ITicketService
	{
        /// <summary>
        /// Typed reference to the same service passed to the base, so LoadAllEntitiesByTicketId can
        /// call it directly.
        /// </summary>
        private readonly ITicketService ticketRealService;

        public TicketServiceProxy(ITicketService ticketService, ITicketMessageService ticketMessageService)
            : base(ticketService, ticketMessageService)
		{
            ticketRealService = ticketService;
        }

        public IList<Object.Entity> LoadAllEntitiesByTicketId(Guid ticketId)
        {
            return ticketRealService.LoadAllEntitiesByTicketId(ticketId);
        }
	}
}
