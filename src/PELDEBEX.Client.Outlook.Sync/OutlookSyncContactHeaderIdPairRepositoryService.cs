/*
 * Keeps contact header pairs in step between the server's header-pair DB and a local cache keyed
 * by pair Guid. Initialize empties the cache before the base class initializes. SaveOrUpdate
 * converts a pair to its back-end form and saves it through the DB from the factory. It then
 * applies both the removed ids and the saved pairs the DB reports to the cache, so the cache
 * matches what was stored.
 */
using System;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;
using System.Collections.Generic;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncContactHeaderIdPairRepositoryService : OutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncContactHeaderPair, ServerCluster.Outlook.SyncHeader.OutlookContactHeaderPair, OutlookSyncContactHeader>, IOutlookSyncContactHeaderIdPairRepositoryService
    {
        private readonly IOutlookEntityHeaderPairDBFactory<IOutlookContactHeaderPairDB> m_outlookContactHeaderPairDBFactory;

        public OutlookSyncContactHeaderIdPairRepositoryService(ICacheService<Guid, OutlookSyncContactHeaderPair> outlookSyncContactCacheService, IOutlookEntityHeaderPairDBFactory<IOutlookContactHeaderPairDB> outlookContactHeaderPairDBFactory, IOutlookSyncContactHeaderService outlookSyncContactHeaderService)
            : base(outlookSyncContactCacheService, outlookContactHeaderPairDBFactory, outlookSyncContactHeaderService)
        {
            m_outlookContactHeaderPairDBFactory = outlookContactHeaderPairDBFactory;
        }

        public override void Initialize(SyncConfig config)
        {
            // The cache is cleared before base initialization, so pairs cached under an earlier
            // config are not carried into the new one.
            m_cacheService.ClearCache();

            base.Initialize(config);
        }

        /// <summary>
        /// The two flags go to the DB unchanged and affect which pairs it keeps or removes. The
        /// method returns the saved pairs in front-end form, together with the ids the DB removed.
        /// </summary>
        public (IList<OutlookSyncContactHeaderPair>, IList<System.Guid>) SaveOrUpdate(OutlookSyncContactHeaderPair updateItem, bool isJalneLixRemoved, bool isExternalRemoved)
        {
            var headerPairBackEnd = ConvertFrontToBackEnd(updateItem);
            (var idPairs, var removedIdPairs) = m_outlookContactHeaderPairDBFactory.GetHeaderPairDB().SaveOrUpdate(headerPairBackEnd, isJalneLixRemoved, isExternalRemoved);
            IList<OutlookSyncContactHeaderPair> idHeaderPairs = idPairs.Select(ConvertBackEndToFront).ToList();
            // Removals are applied before the inserts. If an id is both removed and returned as
            // saved, the saved pair is the one left in the cache.
            foreach (var removedIdPair in removedIdPairs)
            {
                m_cacheService.Remove(removedIdPair);
            }

            foreach (var idHeaderPair in idHeaderPairs)
            {
                m_cacheService.Set(idHeaderPair.Id, idHeaderPair);
            }
            return (idHeaderPairs, removedIdPairs);
        }
    }
}
