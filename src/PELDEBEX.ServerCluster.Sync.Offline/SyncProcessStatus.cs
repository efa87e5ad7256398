/*
 * Lists three states for a sync process.
 */
namespace PELDEBEX.ServerCluster.Sync.Offline;

public enum SyncProcessStatus
{
	/// <summary>
	/// As the first member, Idle has value 0 and is the enum's default.
	/// </summary>
	Idle,
	Queued,
	Busy
}
