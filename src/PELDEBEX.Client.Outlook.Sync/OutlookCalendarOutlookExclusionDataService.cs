/*
 * Keeps exclusions for Outlook calendar entries, keyed by a composite OutlookEntryId made of a
 * store id and an entry id instead of a Guid. It fills the base hooks: counting and loading a
 * user's exclusions on the server, rebuilding the composite key from a stored record, and saving a
 * new record for an owner.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Outlook.Sync
{
	public class OutlookCalendarOutlookExclusionDataService : OutlookExclusionDataService<OutlookCalendarOutlookExclusion, OutlookEntryId>, IOutlookExclusionOutlookDataService
	{
		public OutlookCalendarOutlookExclusionDataService(ICacheService<Guid, OutlookCalendarOutlookExclusion> cacheService) : base(cacheService)
		{
		}

		protected override int GetCount(Guid userId)
		{
			return ServerProvider.Server.OutlookCalendarOutlookExclusionDB.Count(userId);
		}

		protected override IList<OutlookCalendarOutlookExclusion> LoadAll(Guid userId)
		{
			return ServerProvider.Server.OutlookCalendarOutlookExclusionDB.LoadAll(userId);
		}

		/// <summary>
		/// Builds a new key from the record's two fields on every call.
		/// </summary>
		protected override OutlookEntryId GetExclusionId(OutlookCalendarOutlookExclusion exclusion)
		{
			return new OutlookEntryId(exclusion.StoreId, exclusion.EntryId);
		}

		/// <summary>
		/// Splits the key back into the entry id and store id fields, the reverse of
		/// GetExclusionId, so a saved record yields the same pair of values when it is reloaded.
		/// </summary>
		protected override OutlookCalendarOutlookExclusion AddExclusionId(Guid ownerId, OutlookEntryId exclusionId)
		{
			var exclusion = new OutlookCalendarOutlookExclusion
			{
				EntryId = exclusionId.EntryId,
				StoreId = exclusionId.StoreId,
				OwnerId = ownerId
			};

			return ServerProvider.Server.OutlookCalendarOutlookExclusionDB.Save(exclusion);
		}
	}
}
