/*
 * Fills in the base exclusion service's hooks for calendar exclusions keyed by a server entity
 * Guid. It counts and loads a user's exclusions from the server's calendar exclusion store, reads
 * the key from a record, and creates and saves new records. All members are protected overrides,
 * so they are called only through the base class and its cache.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookCalendarExclusionDataService : OutlookExclusionDataService<OutlookCalendarExclusion, Guid>, IOutlookExclusionDataService
	{
		public OutlookCalendarExclusionDataService(ICacheService<Guid, OutlookCalendarExclusion> cacheService) : base(cacheService)
		{
		}

		protected override int GetCount(Guid userId)
		{
			return ServerProvider.Instance.Server.OutlookCalendarExclusionDB.Count(userId);
		}

		protected override IList<OutlookCalendarExclusion> LoadAll(Guid userId)
		{
			return ServerProvider.Instance.Server.OutlookCalendarExclusionDB.LoadAll(userId);
		}

		protected override Guid GetExclusionId(OutlookCalendarExclusion exclusion)
		{
			return exclusion.EntityId;
		}

		/// <summary>
		/// Builds a record linking the owner to the excluded entity id and returns the record that
		/// the server's Save hands back.
		/// </summary>
		protected override OutlookCalendarExclusion AddExclusionId(Guid ownerId, Guid exclusionId)
		{
			var exclustion = new OutlookCalendarExclusion
			{
				EntityId = exclusionId,
				OwnerId = ownerId
			};

			return ServerProvider.Instance.Server.OutlookCalendarExclusionDB.Save(exclustion);
		}
	}
}
