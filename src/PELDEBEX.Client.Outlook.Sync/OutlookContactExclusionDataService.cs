/*
 * Gives the generic exclusion data service its contact-specific storage on the JalneLix side, with
 * exclusions keyed by the contact's Guid. The count, the full load and new exclusions all go to
 * the server's contact exclusion DB for the given user. Caching is handled by the base class
 * through the injected cache service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookContactExclusionDataService : OutlookExclusionDataService<OutlookContactExclusion, Guid>, IOutlookExclusionDataService
    {
        public OutlookContactExclusionDataService(ICacheService<Guid, OutlookContactExclusion> cacheService) : base(cacheService)
        {
        }

        protected override int GetCount(Guid userId)
        {
            return ServerProvider.Server.OutlookContactExclusionDB.Count(userId);
        }

        protected override IList<OutlookContactExclusion> LoadAll(Guid userId)
        {
            return ServerProvider.Server.OutlookContactExclusionDB.LoadAll(userId);
        }

        /// <summary>
        /// The cache and lookup key of an exclusion is the id of the excluded JalneLix contact.
        /// </summary>
        protected override Guid GetExclusionId(OutlookContactExclusion exclusion)
        {
            return exclusion.EntityId;
        }

        /// <summary>
        /// A record linking the contact id to its owner is built and saved. The saved object
        /// returned by the DB is what the caller receives.
        /// </summary>
        protected override OutlookContactExclusion AddExclusionId(Guid ownerId, Guid exclusionId)
        {
            var exclusion = new OutlookContactExclusion { EntityId = exclusionId, OwnerId = ownerId };
            return ServerProvider.Instance.Server.OutlookContactExclusionDB.Save(exclusion);
        }
    }
}
