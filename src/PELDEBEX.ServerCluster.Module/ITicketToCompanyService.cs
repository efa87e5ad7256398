/*
 * Declares persistence operations for TicketToCompany link records keyed by Guid, with paged
 * listing through PageSortFilter and a lookup by company.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface ITicketToCompanyService : IObjectService, IService
	{
		TicketToCompany Save(TicketToCompany ticketToCompany);

		TicketToCompany Load(Guid id);

		TicketToCompany Get(Guid id);

		TicketToCompany Update(TicketToCompany ticketToCompany);

		void Delete(TicketToCompany ticketToCompany);

		void Delete(Guid id);

		ListResponse<TicketToCompany> LoadAll(PageSortFilter pageSortFilter);

		/// <summary>
		/// Takes a company Guid and returns a plain IList with no paging, sorting or filtering.
		/// </summary>
		IList<TicketToCompany> LoadAllWithCompanyId(Guid companyId);
	}
}
