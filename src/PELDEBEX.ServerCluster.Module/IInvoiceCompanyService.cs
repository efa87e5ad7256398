/*
 * Reads and stores an InvoiceCompany; Get takes no key to choose which one.
 */
namespace PELDEBEX.ServerCluster.Module {
	public interface IInvoiceCompanyService {
		InvoiceCompany Get();
		void SaveOrUpdate(InvoiceCompany invoiceCompany);
	}
}
