/*
 * Keeps the per-user list of Outlook-side email exclusions, keyed by OutlookEntryId and stored in
 * OutlookEmailOutlookExclusionDB. The record stores the key as two fields, StoreId and EntryId.
 * GetExclusionId joins them back into one OutlookEntryId, and AddExclusionId splits an id into
 * them before saving.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookEmailOutlookExclusionDataService : OutlookExclusionDataService<OutlookEmailOutlookExclusion, OutlookEntryId>, IOutlookExclusionOutlookDataService
    {
        public OutlookEmailOutlookExclusionDataService(ICacheService<Guid, OutlookEmailOutlookExclusion> cacheService) : base(cacheService)
        {
        }

        protected override int GetCount(Guid userId)
        {
            return ServerProvider.Server.OutlookEmailOutlookExclusionDB.Count(userId);
        }

        protected override IList<OutlookEmailOutlookExclusion> LoadAll(Guid userId)
        {
            return ServerProvider.Server.OutlookEmailOutlookExclusionDB.LoadAll(userId);
        }

        protected override OutlookEntryId GetExclusionId(OutlookEmailOutlookExclusion exclusion)
        {
            // A fresh OutlookEntryId is built from the record's StoreId and EntryId on every call.
            return new OutlookEntryId(exclusion.StoreId, exclusion.EntryId);
        }

        protected override OutlookEmailOutlookExclusion AddExclusionId(Guid ownerId, OutlookEntryId exclusionId)
        {
            // The id's EntryId and StoreId are stored in separate columns together with the owner.
            var outlookEmailExclusion = new OutlookEmailOutlookExclusion { EntryId = exclusionId.EntryId, StoreId = exclusionId.StoreId, OwnerId = ownerId };
            return ServerProvider.Server.OutlookEmailOutlookExclusionDB.Save(outlookEmailExclusion);
        }
    }
}
