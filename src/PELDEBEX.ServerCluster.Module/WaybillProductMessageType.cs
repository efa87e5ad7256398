/*
 * Saved, Updated and Deleted message kinds, numbered 0 to 2.
 */
namespace PELDEBEX.ServerCluster.Module
{
	public enum WaybillProductMessageType
	{
		Saved,
		Updated,
		Deleted
	}
}
