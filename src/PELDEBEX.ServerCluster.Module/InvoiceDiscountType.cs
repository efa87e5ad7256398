/*
 * Discount kinds: Percent is an alias for Percentage (1), and Amount is an alias for Value (2).
 */
namespace PELDEBEX.ServerCluster.Module {
	public enum InvoiceDiscountType {
		None,Percentage,Value,Percent = Percentage,Amount = Value
	}
}
