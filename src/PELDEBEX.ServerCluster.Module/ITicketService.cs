/*
 * Declares the WCF service contract for tickets, inheriting the generic entity and object service
 * operations, with TicketListView as the list type and Guid as the key.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	[ServiceContract]
	public interface ITicketService : IEntityService<Ticket, TicketListView>, IEntityService<Ticket>, IObjectService<Ticket>, IObjectService<Ticket, Guid>, IObjectService, IService, IEntityService
	{
		/// <summary>
		/// The one operation added here, taking a ticket Guid and returning Object.Entity items.
		/// </summary>
		[OperationContract]
		IList<Object.Entity> LoadAllEntitiesByTicketId(Guid ticketId);
	}
}
