/*
 * Contract for creating, reading, updating and deleting InvoiceToCalendar link records keyed by
 * Guid, with deletion by instance or by key and paged listing.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceToCalendarService : IObjectService {
		InvoiceToCalendar Save(InvoiceToCalendar invoiceToCalendar);
		InvoiceToCalendar Load(Guid id);
		InvoiceToCalendar Get(Guid id);
		InvoiceToCalendar Update(InvoiceToCalendar invoiceToCalendar);
		void Delete(InvoiceToCalendar invoiceToCalendar);
		void Delete(Guid id);
		ListResponse<InvoiceToCalendar> LoadAll(PageSortFilter pageSortFilter);
	}
}
