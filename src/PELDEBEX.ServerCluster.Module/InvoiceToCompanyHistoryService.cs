/*
 * History service for InvoiceToCompanyHistory records; the generic base does all the work with the
 * supplied history DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class InvoiceToCompanyHistoryService : ObjectHistoryService<InvoiceToCompanyHistory>, IInvoiceToCompanyHistoryService
	{
		public InvoiceToCompanyHistoryService(IInvoiceToCompanyHistoryDao invoiceToCompanyHistoryDao)
			: base(invoiceToCompanyHistoryDao)
		{
		}
	}
}
