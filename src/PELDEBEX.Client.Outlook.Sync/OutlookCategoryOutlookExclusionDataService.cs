/*
 * Persists Outlook-side category exclusions per user, each record storing the store id and entry
 * id of an excluded Outlook item together with its owner. The base exclusion service counts and
 * loads a user's records from the server through these overrides. The id round-trips: saving
 * splits an OutlookEntryId into its two columns, and reading rebuilds a new OutlookEntryId from
 * them.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookCategoryOutlookExclusionDataService : OutlookExclusionDataService<OutlookCategoryOutlookExclusion, OutlookEntryId>, IOutlookExclusionOutlookDataService
    {
        public OutlookCategoryOutlookExclusionDataService(ICacheService<Guid, OutlookCategoryOutlookExclusion> cacheService) : base(cacheService) { }

        protected override int GetCount(Guid userId) => ServerProvider.Server.OutlookCategoryOutlookExclusionDB.Count(userId);

        protected override IList<OutlookCategoryOutlookExclusion> LoadAll(Guid userId) => ServerProvider.Server.OutlookCategoryOutlookExclusionDB.LoadAll(userId);

        protected override OutlookEntryId GetExclusionId(OutlookCategoryOutlookExclusion exclusion) => new OutlookEntryId(exclusion.StoreId, exclusion.EntryId);

        protected override OutlookCategoryOutlookExclusion AddExclusionId(Guid ownerId, OutlookEntryId exclusionId)
        {
            var entity = new OutlookCategoryOutlookExclusion { EntryId = exclusionId.EntryId, StoreId = exclusionId.StoreId, OwnerId = ownerId };
            return ServerProvider.Server.OutlookCategoryOutlookExclusionDB.Save(entity);
        }
    }
}
