/*
 * Stores and loads email header pairs for the signed-in user, keeping a Guid-keyed cache of the
 * front-end form in step with the server database. The factory is asked for the header pair
 * database on each operation. Records are converted between back-end OutlookEmailHeaderPair and
 * front-end OutlookSyncEmailHeaderPair with the base class's converters. Initialize must run
 * first, since it sets the config whose UserId every loader uses. It also empties the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookEmailHeaderPairDBFactory : IOutlookEntityHeaderPairDBFactory<IOutlookEmailHeaderPairDB>
    {
        /// <summary>
        /// Returns whatever header pair database the server provider exposes at the time of the
        /// call; nothing is held.
        /// </summary>
        public IOutlookEmailHeaderPairDB GetHeaderPairDB()
        {
            return ServerProvider.Instance.Server.OutlookEmailHeaderPairDB;
        }
    }
    
    public class OutlookSyncEmailHeaderIdPairRepositoryService : OutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncEmailHeaderPair, 
        OutlookEmailHeaderPair, OutlookSyncEmailHeader>, IOutlookSyncEmailHeaderIdPairRepositoryService
    {
        /// <summary>
        /// Set only in Initialize; null until then, or if the config passed in is not an
        /// OutlookSyncConfig.
        /// </summary>
        private OutlookSyncConfig m_syncConfig;
        private readonly IOutlookEntityHeaderPairDBFactory<IOutlookEmailHeaderPairDB> m_headerPairDBFactory;

        public OutlookSyncEmailHeaderIdPairRepositoryService(ICacheService<Guid, OutlookSyncEmailHeaderPair> outlookSyncEmailCacheService, IOutlookEntityHeaderPairDBFactory<IOutlookEmailHeaderPairDB> outlookEmailHeaderPairDBFactory, IOutlookSyncEmailHeaderService outlookSyncEmailHeaderService) : base(outlookSyncEmailCacheService, outlookEmailHeaderPairDBFactory, outlookSyncEmailHeaderService)
        {
            m_headerPairDBFactory = outlookEmailHeaderPairDBFactory;
        }

        public override void Initialize(SyncConfig config)
        {
            m_syncConfig = config as OutlookSyncConfig;

            // Cached pairs from any earlier configuration are dropped before the base class runs
            // its own initialization.
            m_cacheService.ClearCache();

            base.Initialize(config);
        }

        public (IList<OutlookSyncEmailHeaderPair>, IList<Guid>) SaveOrUpdate(OutlookSyncEmailHeaderPair updateItem, bool isJalneLixRemoved, bool isExternalRemoved)
        {
            var outlookEmailHeaderPair = ConvertFrontToBackEnd(updateItem);
            // The database reports both the pairs it saved or updated and the ids it removed, so
            // one call can touch several records.
            var (updateOutlookHeaderPair, removedIds) = m_headerPairDBFactory.GetHeaderPairDB()
                .SaveOrUpdate(outlookEmailHeaderPair, isJalneLixRemoved, isExternalRemoved);

            IList<OutlookSyncEmailHeaderPair> savedOutlookHeaderPair = updateOutlookHeaderPair.Select(ConvertBackEndToFront).ToList();

            // Removals are applied before the saves, so an id that appears in both results ends up
            // cached with its saved value. With removed ids {A} and saved pairs {A, B}, for
            // example, both A and B end up in the cache.
            foreach (var id in removedIds)
            {
                m_cacheService.Remove(id);
            }

            foreach (var headerPair in savedOutlookHeaderPair)
            {
                m_cacheService.Set(headerPair.Id, headerPair);
            }

            return (savedOutlookHeaderPair, removedIds);
        }

        public IList<OutlookSyncEmailHeaderPair> LoadAllSuccessHeaderPairs()
        {
            var headerPairDB = m_headerPairDBFactory.GetHeaderPairDB();

            IList<OutlookSyncEmailHeaderPair> list = new List<OutlookSyncEmailHeaderPair>();
            
            foreach (var headerPair in headerPairDB.LoadAllSuccessHeaderPairs(m_syncConfig.UserId)
                .Select(ConvertBackEndToFront).ToList())
            {
                // UpdateStoreId may return null; such pairs are left out of the result instead of
                // being returned.
                var syncEmailHeaderPair = UpdateStoreId(headerPair);
                if (syncEmailHeaderPair != null)
                {
                    list.Add(syncEmailHeaderPair);
                }
            }

            // A new list copy is returned; callers never receive the list built here.
            return list.ToList();
        }

        /// <summary>
        /// Same filter and conversion as the success loader, but the database query selects
        /// unsuccessful pairs that carry a JalneLix id.
        /// </summary>
        public IList<OutlookSyncEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs()
        {
            var headerPairDB = m_headerPairDBFactory.GetHeaderPairDB();

            IList<OutlookSyncEmailHeaderPair> list = new List<OutlookSyncEmailHeaderPair>();

            foreach (var headerPair in headerPairDB.LoadAllUnSuccessWithJalneLixIdHeaderPairs(m_syncConfig.UserId)
                .Select(ConvertBackEndToFront).ToList())

            {
                var syncEmailHeaderPair = UpdateStoreId(headerPair);
                if (syncEmailHeaderPair != null)
                {
                    list.Add(syncEmailHeaderPair);
                }
            }

            return list.ToList();
        }

        /// <summary>
        /// Loads every pair for the user, with no success filter, dropping those UpdateStoreId
        /// rejects.
        /// </summary>
        public override IList<OutlookSyncEmailHeaderPair> LoadAllHeaderPairs()
        {
            var headerPairDB = m_headerPairDBFactory.GetHeaderPairDB();

            IList<OutlookSyncEmailHeaderPair> list = new List<OutlookSyncEmailHeaderPair>();

            foreach (var headerPair in headerPairDB
                .LoadAll(m_syncConfig.UserId)
                .Select(ConvertBackEndToFront).ToList())
            {
                var syncEmailHeaderPair = UpdateStoreId(headerPair);
                if (syncEmailHeaderPair != null)
                {
                    list.Add(syncEmailHeaderPair);
                }
            }

            return list.ToList();
        }
    }
}
