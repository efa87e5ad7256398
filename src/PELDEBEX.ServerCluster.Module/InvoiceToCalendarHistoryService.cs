/*
 * History service for InvoiceToCalendarHistory records; the generic base does all the work with
 * the supplied history DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class InvoiceToCalendarHistoryService : ObjectHistoryService<InvoiceToCalendarHistory>, IInvoiceToCalendarHistoryService
	{
		public InvoiceToCalendarHistoryService(IInvoiceToCalendarHistoryDao invoiceToCalendarHistoryDao)
			: base(invoiceToCalendarHistoryDao)
		{
		}
	}
}
