/*
 * Contract for creating, reading, updating and deleting InvoiceNumber records keyed by Guid, with
 * listing driven by PageSortFilter.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceNumberService : IObjectService {
		InvoiceNumber Save(InvoiceNumber invoiceNumber);
		/// <summary>
		/// Load and Get share the same signature, so the interface itself does not tell them apart.
		/// </summary>
		InvoiceNumber Load(Guid id);
		InvoiceNumber Get(Guid id);
		InvoiceNumber Update(InvoiceNumber invoiceNumber);
		void Delete(InvoiceNumber invoiceNumber);
		void Delete(Guid id);
		ListResponse<InvoiceNumber> LoadAll(PageSortFilter pageSortFilter);
	}
}
