/*
 * Contract for creating, reading, updating and deleting InvoiceLayout records keyed by Guid, with
 * paged, sorted and filtered listing through PageSortFilter.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceLayoutService : IObjectService {
		InvoiceLayout Save(InvoiceLayout invoiceLayout);
		InvoiceLayout Load(Guid id);
		InvoiceLayout Get(Guid id);
		InvoiceLayout Update(InvoiceLayout invoiceLayout);
		/// <summary>
		/// Delete is overloaded, so a layout can be removed either by instance or by its Guid key.
		/// </summary>
		void Delete(InvoiceLayout invoiceLayout);
		void Delete(Guid id);
		ListResponse<InvoiceLayout> LoadAll(PageSortFilter pageSortFilter);
	}
}
