/*
 * Keeps the per-user list of email exclusions keyed by Guid, backed by the server's
 * OutlookEmailExclusionDB. The base class drives caching through the injected cache service and
 * calls these overrides to count, load, read an id from a record, and create a new record.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookEmailExclusionDataService : OutlookExclusionDataService<OutlookEmailExclusion, Guid>, IOutlookExclusionDataService
    {
        public OutlookEmailExclusionDataService(ICacheService<Guid, OutlookEmailExclusion> cacheService) : base(cacheService)
        {
        }

        protected override int GetCount(Guid userId)
        {
            return ServerProvider.Server.OutlookEmailExclusionDB.Count(userId);
        }

        protected override IList<OutlookEmailExclusion> LoadAll(Guid userId)
        {
            return ServerProvider.Server.OutlookEmailExclusionDB.LoadAll(userId);
        }

        protected override Guid GetExclusionId(OutlookEmailExclusion exclusion)
        {
            // The exclusion's key is the excluded entity's Guid, not the record's own id.
            return exclusion.EntityId;
        }

        protected override OutlookEmailExclusion AddExclusionId(Guid ownerId, Guid exclusionId)
        {
            // A new record pairs the excluded entity id with its owner; the saved object returned
            // by the database is what the caller gets back.
            var outlookEmailExclusion = new OutlookEmailExclusion { EntityId = exclusionId, OwnerId = ownerId };
            return ServerProvider.Instance.Server.OutlookEmailExclusionDB.Save(outlookEmailExclusion);
        }
    }
}
