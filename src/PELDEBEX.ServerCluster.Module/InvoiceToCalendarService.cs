/*
 * Object service for InvoiceToCalendar records; every operation is inherited from the generic base
 * over the given DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class InvoiceToCalendarService : ObjectService<InvoiceToCalendar>, IInvoiceToCalendarService
	{
		public InvoiceToCalendarService(IInvoiceToCalendarDao invoiceToCalendarDao)
			: base(invoiceToCalendarDao)
		{
		}
	}
}
