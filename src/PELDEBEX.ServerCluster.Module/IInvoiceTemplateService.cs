/*
 * Contract for creating, reading, updating and deleting InvoiceTemplate records keyed by Guid,
 * with deletion by instance or by key and paged listing.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceTemplateService : IObjectService {
		InvoiceTemplate Save(InvoiceTemplate invoiceTemplate);
		InvoiceTemplate Load(Guid id);
		InvoiceTemplate Get(Guid id);
		InvoiceTemplate Update(InvoiceTemplate invoiceTemplate);
		void Delete(InvoiceTemplate invoiceTemplate);
		void Delete(Guid id);
		ListResponse<InvoiceTemplate> LoadAll(PageSortFilter pageSortFilter);
	}
}
