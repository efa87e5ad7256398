/*
 * Contract for creating, reading, updating and deleting InvoiceToEmail link records keyed by Guid,
 * with deletion by instance or by key and paged listing.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceToEmailService : IObjectService {
		InvoiceToEmail Save(InvoiceToEmail invoiceToEmail);
		InvoiceToEmail Load(Guid id);
		InvoiceToEmail Get(Guid id);
		InvoiceToEmail Update(InvoiceToEmail invoiceToEmail);
		void Delete(InvoiceToEmail invoiceToEmail);
		void Delete(Guid id);
		ListResponse<InvoiceToEmail> LoadAll(PageSortFilter pageSortFilter);
	}
}
