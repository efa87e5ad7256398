/*
 * History service for InvoiceTermHistory records; all of its behaviour comes from the generic
 * base, given the term history DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class InvoiceTermHistoryService : ObjectHistoryService<InvoiceTermHistory>, IInvoiceTermHistoryService
	{
		public InvoiceTermHistoryService(IInvoiceTermHistoryDao invoiceTermHistoryDao)
			: base(invoiceTermHistoryDao)
		{
		}
	}
}
