/*
 * Kinds of change an estimate message reports: Saved is 0, Updated is 1 and Deleted is 2.
 */
namespace PELDEBEX.ServerCluster.Module { 
	public enum EstimateMessageType {
		Saved,Updated,Deleted
	}
}
