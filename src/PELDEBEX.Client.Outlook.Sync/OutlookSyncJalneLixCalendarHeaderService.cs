/*
 * Loads calendar sync headers for the configured user from the server's calendar store and builds
 * matching keys for them, in the same form as the Outlook-side header service. Initialize must run
 * first, because both loaders read the user id from the config it stores. That config is null when
 * the given SyncConfig is not an OutlookSyncConfig. The loaders index headers by Id, and
 * ToDictionary throws on a repeated id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookSyncJalneLixCalendarHeaderService : IOutlookSyncJalneLixCalendarHeaderService
	{
		private OutlookSyncConfig m_outlookSyncJalneLixConfig;

		public void Initialize(SyncConfig syncConfig)
		{
			m_outlookSyncJalneLixConfig = syncConfig as OutlookSyncConfig;
		}

		public IDictionary<Guid, CalendarSyncHeader> LoadAllHeaders(DateTime lastSyncedDateTime)
		{
			return ServerProvider.Server.CalendarDB.LoadAllCalendarSyncHeaders(m_outlookSyncJalneLixConfig.UserId, lastSyncedDateTime).ToDictionary(m => m.Id, m => m);
		}

		public IDictionary<Guid, CalendarSyncHeader> LoadAllHeaders(IList<Guid> idList)
		{
			return ServerProvider.Server.CalendarDB.LoadAllCalendarSyncHeaders(m_outlookSyncJalneLixConfig.UserId, idList).ToDictionary(m => m.Id, m => m);
		}

		public IList<string> GetDistinctions(CalendarSyncHeader entityHeader)
		{
			// A null header gives an empty list.
			if (entityHeader == null) return new List<string>();

			IList<string> distinction = new List<string>();
			if (!string.IsNullOrWhiteSpace(entityHeader.OutlookUID))
			{
				distinction.Add(entityHeader.OutlookUID);
			}

			if (!string.IsNullOrWhiteSpace(entityHeader.Subject) && entityHeader.StartTime != DateTime.MinValue)
			{
				// Unlike the Outlook side, the all-day date is taken from StartTime as stored,
				// with no ToLocalTime conversion.
				string key = (entityHeader.AllDay ? entityHeader.StartTime.Date.ToString() : entityHeader.StartTime.ToString()) + " " + entityHeader.Subject;
				if (!string.IsNullOrWhiteSpace(key))
				{
					distinction.Add(key);
				}
			}

			return distinction;
		}
	}
}
