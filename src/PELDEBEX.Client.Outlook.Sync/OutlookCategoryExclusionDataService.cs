/*
 * Persists exclusion records for a user, each pairing an owner id with an excluded entity Guid.
 * The base exclusion service works through these overrides: count and load a user's records from
 * the server, read the Guid back from a record, and save a new record.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookCategoryExclusionDataService : OutlookExclusionDataService<OutlookCategoryExclusion, Guid>, IOutlookExclusionDataService
    {
        public OutlookCategoryExclusionDataService(ICacheService<Guid, OutlookCategoryExclusion> cacheService) : base(cacheService) { }

        protected override int GetCount(Guid userId) => ServerProvider.Server.OutlookCategoryExclusionDB.Count(userId);

        protected override IList<OutlookCategoryExclusion> LoadAll(Guid userId) => ServerProvider.Server.OutlookCategoryExclusionDB.LoadAll(userId);

        protected override Guid GetExclusionId(OutlookCategoryExclusion exclusion) => exclusion.EntityId;

        /// <summary>
        /// Builds the record from the owner and excluded Guid and returns whatever the server's
        /// Save hands back.
        /// </summary>
        protected override OutlookCategoryExclusion AddExclusionId(Guid ownerId, Guid exclusionId)
        {
            var entity = new OutlookCategoryExclusion { EntityId = exclusionId, OwnerId = ownerId };
            return ServerProvider.Instance.Server.OutlookCategoryExclusionDB.Save(entity);
        }
    }
}
