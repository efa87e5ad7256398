/*
 * Declares persistence operations for TicketAssignee records keyed by Guid, plus paged, sorted and
 * filtered listing that takes a PageSortFilter and returns a ListResponse.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface ITicketAssigneeService : IObjectService, IService
	{
		TicketAssignee Save(TicketAssignee ticketAssignee);

		TicketAssignee Load(Guid id);

		TicketAssignee Get(Guid id);

		TicketAssignee Update(TicketAssignee ticketAssignee);

		void Delete(TicketAssignee ticketAssignee);

		void Delete(Guid id);

		ListResponse<TicketAssignee> LoadAll(PageSortFilter pageSortFilter);
	}
}
