/*
 * Persists offline sync run history as a JSON list in one file, newest first, and reports whether
 * an offline sync schedule exists. All reads and writes hold one static lock shared by every
 * instance. Save reloads the file inside that lock before rewriting it, so saves within the
 * process do not overwrite each other. Load failures are logged and treated as an empty history.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Library.Schedule;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
	public class OfflineSyncHistoryService: IOfflineSyncHistoryService
	{
		private readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
		private readonly IScheduleDao<OfflineSyncConfiguration> scheduleDao;
		private static readonly object lockObj = new object();
		private readonly string filename;
		
		public OfflineSyncHistoryService(string filename, IScheduleDao<OfflineSyncConfiguration> scheduleDao)
		{
			this.filename = filename;
			this.scheduleDao = scheduleDao;
		}
		
		public IList<OfflineSyncHistory> LoadAll()
		{
			using (TimedLock.Lock(lockObj))
			{
				return SafeLoadAll();
			}
		}
		
		/// <summary>
		/// The caller must hold lockObj. This returns an empty list when the file is missing or
		/// fails to parse.
		/// </summary>
		private IList<OfflineSyncHistory> SafeLoadAll()
		{
			try
			{
				if (File.Exists(filename))
				{
					return JsonUtils.FromJsonFile<IList<OfflineSyncHistory>>(filename);
				}
			}
			catch (Exception ex)
			{
				logger.LogError(ex, "Error loading OfflineSyncHistory from file");
			}
			
			return new List<OfflineSyncHistory>();
		}
		
		public void Save(OfflineSyncHistory offlineSyncHistory)
		{
			using (TimedLock.Lock(lockObj))
			{
				var offlineSyncHistories = SafeLoadAll();
				
				// This keeps at most 13 existing entries, so the file holds at most 14 after the
				// insert. For example, 20 entries are trimmed to 13, and the new one makes 14.
				for (int i = offlineSyncHistories.Count - 1; i >= 13; i--)
				{
					offlineSyncHistories.RemoveAt(i);
				}
				offlineSyncHistories.Insert(0, offlineSyncHistory);
				
				// The target folder may not exist yet on the first save.
				Disk.SafeCreateDirectory(Path.GetDirectoryName(filename));
				
				JsonUtils.ToJsonFile(offlineSyncHistories, filename);
			}
		}

		public bool HasSchedule()
		{
			IList<IScheduleTask<OfflineSyncConfiguration>> scheduleTasks = null;
			try
			{
				scheduleTasks = scheduleDao.LoadAll();
			}
			catch (Exception ex)
			{
				logger.LogError(ex, "Error loading OfflineSyncConfiguration");
			}

			// Only the first task is checked. A load error, no tasks, or ScheduleType.None all
			// count as no schedule.
			if (scheduleTasks == null || scheduleTasks.Count == 0 || scheduleTasks[0].Schedule.Type == ScheduleType.None)
			{
				return false;
			}

			return true;
		}
	}
}
