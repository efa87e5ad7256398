/*
 * Contract for creating, reading, updating and deleting InvoiceToDocument link records keyed by
 * Guid, with deletion by instance or by key and paged listing.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceToDocumentService : IObjectService {
		InvoiceToDocument Save(InvoiceToDocument invoiceToDocument);
		InvoiceToDocument Load(Guid id);
		InvoiceToDocument Get(Guid id);
		InvoiceToDocument Update(InvoiceToDocument invoiceToDocument);
		void Delete(InvoiceToDocument invoiceToDocument);
		void Delete(Guid id);
		ListResponse<InvoiceToDocument> LoadAll(PageSortFilter pageSortFilter);
	}
}
