/*
 * Contract to store scheduled offline sync tasks, each carrying an OfflineSyncConfiguration and
 * identified by a Guid.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PELDEBEX.Library.Schedule;

namespace PELDEBEX.ServerCluster.Sync.Offline;

public interface IOfflineSyncScheduleDao
{
	void Delete(Guid id);

	/// <summary>
	/// Hands back the Guid for the added task, the same type Delete takes.
	/// </summary>
	Guid Add(IScheduleTask<OfflineSyncConfiguration> scheduleTask);

	void Update(IScheduleTask<OfflineSyncConfiguration> scheduleTask);

	IList<IScheduleTask<OfflineSyncConfiguration>> LoadAll();
}
