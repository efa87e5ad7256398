/*
 * Declares persistence operations for TicketToContact link records keyed by Guid, with paged
 * listing through PageSortFilter and a lookup by contact.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface ITicketToContactService : IObjectService, IService
	{
		TicketToContact Save(TicketToContact ticketToContact);

		TicketToContact Load(Guid id);

		TicketToContact Get(Guid id);

		TicketToContact Update(TicketToContact ticketToContact);

		void Delete(TicketToContact ticketToContact);

		void Delete(Guid id);

		ListResponse<TicketToContact> LoadAll(PageSortFilter pageSortFilter);

		/// <summary>
		/// Takes a contact Guid and returns a plain IList with no paging, sorting or filtering.
		/// </summary>
		IList<TicketToContact> LoadAllWithContactId(Guid contactId);
	}
}
