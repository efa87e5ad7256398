/*
 * Contract for creating, reading, updating and deleting InvoiceToCompany link records keyed by
 * Guid, with paged listing and lookup of every link for one company.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceToCompanyService : IObjectService {
		InvoiceToCompany Save(InvoiceToCompany ticketToCompany);
		InvoiceToCompany Load(Guid id);
		InvoiceToCompany Get(Guid id);
		InvoiceToCompany Update(InvoiceToCompany ticketToCompany);
		void Delete(InvoiceToCompany ticketToCompany);
		void Delete(Guid id);
		ListResponse<InvoiceToCompany> LoadAll(PageSortFilter pageSortFilter);
		/// <summary>
		/// Unlike LoadAll, this returns a plain IList filtered by company Guid, without
		/// PageSortFilter paging.
		/// </summary>
		IList<InvoiceToCompany> LoadAllWithCompanyId(Guid companyId);
	}
}
