/*
 * Tax modes where TaxPerLineItem equals TaxPerProduct (1); default(InvoiceTaxOption) is
 * TaxPerInvoice, not Default.
 */
namespace PELDEBEX.ServerCluster.Module {
	public enum InvoiceTaxOption {
		TaxPerInvoice,TaxPerProduct,Default,TaxPerLineItem = TaxPerProduct
	}
}
