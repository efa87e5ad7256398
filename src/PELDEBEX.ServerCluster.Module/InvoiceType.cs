/*
 * Invoice kinds: None is 0 and is the default value, Invoice is 1 and Estimate is 2.
 */
namespace PELDEBEX.ServerCluster.Module {
	public enum InvoiceType {
		None,Invoice,Estimate
	}
}
