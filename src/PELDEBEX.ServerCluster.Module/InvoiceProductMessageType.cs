/*
 * Kinds of invoice product change: Saved is 0, Updated is 1 and Deleted is 2.
 */
namespace PELDEBEX.ServerCluster.Module {
	public enum InvoiceProductMessageType {
		Saved, Updated, Deleted
	}
}
