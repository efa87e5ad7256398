/*
 * Contract for saving, reading, updating and deleting InvoicePayment records keyed by Guid, with
 * paged listing.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoicePaymentService : IObjectService {
		InvoicePayment Save(InvoicePayment invoicePayment);
		InvoicePayment Load(Guid id);
		InvoicePayment Get(Guid id);
		InvoicePayment Update(InvoicePayment invoicePayment);
		/// <summary>
		/// Payments can be deleted only by Guid key, because no instance overload is declared.
		/// </summary>
		void Delete(Guid id);
		ListResponse<InvoicePayment> LoadAll(PageSortFilter pageSortFilter);
	}
}
