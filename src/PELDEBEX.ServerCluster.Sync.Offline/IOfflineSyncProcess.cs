/*
 * Contract to start, stop and watch an offline sync run, and to check user credentials.
 */
namespace PELDEBEX.ServerCluster.Sync.Offline;

public interface IOfflineSyncProcess
{
	OfflineSyncConfig OfflineSyncConfig { get; }

	OfflineSyncProgress SyncProgress { get; }

	void StartSync();

	void StopSync();

	bool VerifyUser(string username, string password, bool isSyncAllUsers);
}
