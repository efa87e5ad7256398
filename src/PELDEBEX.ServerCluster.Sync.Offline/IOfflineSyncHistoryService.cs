/*
 * Contract to load and save offline sync history records and check for a schedule.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Offline;

public interface IOfflineSyncHistoryService
{
	IList<OfflineSyncHistory> LoadAll();

	void Save(OfflineSyncHistory offlineSyncHistory);

	bool HasSchedule();
}
