/*
 * Saved, Updated and Deleted message kinds, numbered 0 to 2.
 */
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Module
{
	public enum EstimateMessageType
	{
		Saved,
		Updated,
		Deleted
	}
}
