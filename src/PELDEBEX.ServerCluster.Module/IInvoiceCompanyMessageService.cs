/*
 * Callback contract for reporting a changed InvoiceCompany, passing the changed instance itself.
 */
namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceCompanyMessageService {
		void OnChanged(InvoiceCompany invoiceCompany);
	}
}
