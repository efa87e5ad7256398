/*
 * Lists the sync sources with explicit values, so None (zero) is the default value.
 */
namespace PELDEBEX.ServerCluster.Common {
	public enum SyncSourceType {
		None = 0,
		Outlook = 1,
	}
}
