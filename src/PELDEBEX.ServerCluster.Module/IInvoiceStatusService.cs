/*
 * Contract for creating, reading, updating and deleting InvoiceStatus records keyed by Guid, with
 * paged listing.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceStatusService : IObjectService {
		InvoiceStatus Save(InvoiceStatus invoiceStatus);
		InvoiceStatus Load(Guid id);
		InvoiceStatus Get(Guid id);
		InvoiceStatus Update(InvoiceStatus invoiceStatus);
		void Delete(InvoiceStatus invoiceStatus);
		void Delete(Guid id);
		/// <summary>
		/// Listing returns a ListResponse shaped by the paging, sorting and filtering in
		/// PageSortFilter.
		/// </summary>
		ListResponse<InvoiceStatus> LoadAll(PageSortFilter pageSortFilter);
	}
}
