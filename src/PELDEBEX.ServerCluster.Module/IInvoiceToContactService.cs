/*
 * Contract for creating, reading, updating and deleting InvoiceToContact link records keyed by
 * Guid, with paged listing and lookup of every link for one contact.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceToContactService : IObjectService {
		InvoiceToContact Save(InvoiceToContact ticketToContact);
		InvoiceToContact Load(Guid id);
		InvoiceToContact Get(Guid id);
		InvoiceToContact Update(InvoiceToContact ticketToContact);
		void Delete(InvoiceToContact ticketToContact);
		void Delete(Guid id);
		ListResponse<InvoiceToContact> LoadAll(PageSortFilter pageSortFilter);
		/// <summary>
		/// Unlike LoadAll, this returns a plain IList filtered by contact Guid, without
		/// PageSortFilter paging.
		/// </summary>
		IList<InvoiceToContact> LoadAllWithContactId(Guid contactId);
	}
}
