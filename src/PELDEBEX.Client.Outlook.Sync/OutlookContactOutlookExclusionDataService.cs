/*
 * Gives the generic exclusion data service its storage for excluded Outlook-side contacts, keyed
 * by OutlookEntryId. The count, the full load and saves go to the server's Outlook contact
 * exclusion DB for the given user. The base class manages the cache.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookContactOutlookExclusionDataService : OutlookExclusionDataService<OutlookContactOutlookExclusion, OutlookEntryId>, IOutlookExclusionOutlookDataService
    {
        public OutlookContactOutlookExclusionDataService(ICacheService<Guid, OutlookContactOutlookExclusion> cacheService) : base(cacheService)
        {
        }

        protected override int GetCount(Guid userId)
        {
            return ServerProvider.Server.OutlookContactOutlookExclusionDB.Count(userId);
        }

        protected override IList<OutlookContactOutlookExclusion> LoadAll(Guid userId)
        {
            return ServerProvider.Server.OutlookContactOutlookExclusionDB.LoadAll(userId);
        }

        /// <summary>
        /// The key is rebuilt from the stored store id and entry id. An Outlook item is identified
        /// by both together, not by the entry id alone.
        /// </summary>
        protected override OutlookEntryId GetExclusionId(OutlookContactOutlookExclusion exclusion)
        {
            return new OutlookEntryId(exclusion.StoreId, exclusion.EntryId);
        }

        /// <summary>
        /// The OutlookEntryId is split back into its two parts so the stored record can be matched
        /// against GetExclusionId later.
        /// </summary>
        protected override OutlookContactOutlookExclusion AddExclusionId(Guid ownerId, OutlookEntryId exclusionId)
        {
            var exclusion = new OutlookContactOutlookExclusion { EntryId = exclusionId.EntryId, StoreId = exclusionId.StoreId, OwnerId = ownerId };
            return ServerProvider.Server.OutlookContactOutlookExclusionDB.Save(exclusion);
        }
    }
}
