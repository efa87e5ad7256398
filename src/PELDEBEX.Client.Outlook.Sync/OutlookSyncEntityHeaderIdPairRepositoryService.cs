/*
 * Stores Outlook sync header pairs, each linking an internal Guid id to an Outlook entry id, in a
 * database reached through a factory, and mirrors them in a cache keyed by pair id. Every write
 * goes to the database first, and the row it returns is converted back and cached, so the cache
 * holds what the database returned. LoadAllHeaderPairs reads through the cache after RefreshCache
 * reloads it whenever the user changes or the row counts differ. It also fills in a missing store
 * id from Outlook, or deletes a pair whose entry can no longer be found. Initialize must be given
 * an OutlookSyncConfig before loading, because RefreshCache reads its UserId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// TEntityHeaderPair is the in-memory pair with an OutlookEntryId, TBackEndEntityHeaderPair is
    /// the database row with separate entry id and store id strings, and TSyncEntityHeader is the
    /// header type used to find an Outlook entry by entry id.
    /// </summary>
    public abstract class OutlookSyncEntityHeaderIdPairRepositoryService<TEntityHeaderPair, TBackEndEntityHeaderPair, TSyncEntityHeader>
        : IOutlookSyncEntityHeaderIdPairRepositoryService<TEntityHeaderPair>, IOutlookStoreIdChecker
        where TEntityHeaderPair : OutlookSyncEntityHeaderPair, new()
        where TBackEndEntityHeaderPair : OutlookEntityHeaderPair, new()
        where TSyncEntityHeader : OutlookSyncEntityHeader
    {
        protected readonly ICacheService<Guid, TEntityHeaderPair> m_cacheService;
        private readonly IOutlookEntityHeaderPairDBFactory<IOutlookEntityHeaderPairDB<TBackEndEntityHeaderPair>> m_outlookEntityHeaderPairDBFactory;
        private readonly IOutlookSyncEntityHeaderService<TSyncEntityHeader> m_outlookSyncEntityHeaderService;
        /// <summary>
        /// Starts as Guid.Empty, so the first RefreshCache clears the cache unless the configured
        /// user id is also empty.
        /// </summary>
        private Guid m_currentUserId = Guid.Empty;
        private OutlookSyncConfig m_config;

        public OutlookSyncEntityHeaderIdPairRepositoryService(ICacheService<Guid, TEntityHeaderPair> cacheService, IOutlookEntityHeaderPairDBFactory<IOutlookEntityHeaderPairDB<TBackEndEntityHeaderPair>> outlookEntityHeaderPairDBFactory, IOutlookSyncEntityHeaderService<TSyncEntityHeader> outlookSyncEntityHeaderService)
        {
            m_cacheService = cacheService;
            m_outlookEntityHeaderPairDBFactory = outlookEntityHeaderPairDBFactory;
            m_outlookSyncEntityHeaderService = outlookSyncEntityHeaderService;
        }

        /// <summary>
        /// Pairs that UpdateStoreId deletes come back as null and are left out. Every other pair is
        /// returned, with a store id filled in where Outlook could supply one.
        /// </summary>
        public virtual IList<TEntityHeaderPair> LoadAllHeaderPairs()
        {
            RefreshCache();

            IList<TEntityHeaderPair> entityHeaderPairs = new List<TEntityHeaderPair>();
            foreach (TEntityHeaderPair entityHeaderPair in m_cacheService.LoadAll())
            {
                TEntityHeaderPair updatedEntityHeaderPair = UpdateStoreId(entityHeaderPair);
                if (updatedEntityHeaderPair != null)
                {
                    entityHeaderPairs.Add(updatedEntityHeaderPair);
                }
            }

            return entityHeaderPairs.ToList();
        }

        /// <summary>
        /// Only a pair that has an external id but no store id causes an Outlook lookup. Such a
        /// pair is either repaired and saved, or deleted and returned as null.
        /// </summary>
        protected virtual TEntityHeaderPair UpdateStoreId(TEntityHeaderPair entityHeaderPair)
        {
            // 如果没有ExternalId, 直接返回
            if (entityHeaderPair.ExternalId == null)
            {
                return entityHeaderPair;
            }

            // 如果已经有StoreId, 直接返回
            if (!string.IsNullOrWhiteSpace(entityHeaderPair.ExternalId.StoreId))
            {
                return entityHeaderPair;
            }

            // 更新FolderId和ExternalId，为没有StoreId的记录添加StoreId
            TSyncEntityHeader externalEntityHeader = m_outlookSyncEntityHeaderService.GetEntityHeaderFromEntryId(entityHeaderPair.ExternalId.EntryId);
            // 如果找到有效的externalEntityHeader，更新数据库中的记录，设置FolderId和StoreId
            if (externalEntityHeader != null)
            {
                entityHeaderPair.FolderId = externalEntityHeader.FolderId;
                // The entry id is kept and only the store id comes from the found header, so a new
                // OutlookEntryId is built from the two.
                entityHeaderPair.ExternalId = new OutlookEntryId(externalEntityHeader.Id.StoreId, entityHeaderPair.ExternalId.EntryId);
                // Update writes to the database and replaces the cache entry, but this method
                // returns the local object it changed, not the one Update returns.
                this.Update(entityHeaderPair);
                return entityHeaderPair;
            }
            // 如果无法找到对应的externalEntityHeader，删除数据库中对应的记录
            else
            {
                this.Delete(entityHeaderPair.Id);
                return null;
            }
        }

        #region HeaderId & Header Pair Method Implementation

        /// <summary>
        /// The caller gets the converted row that the database returned, not the object passed in,
        /// and that converted row is what gets cached under its Id.
        /// </summary>
        public TEntityHeaderPair Save(TEntityHeaderPair pair)
        {
            TBackEndEntityHeaderPair backEndEntityHeaderPair = m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB()
                .Save(ConvertFrontToBackEnd(pair));

            TEntityHeaderPair savedPair = ConvertBackEndToFront(backEndEntityHeaderPair);
            m_cacheService.Set(savedPair.Id, savedPair);

            return savedPair;
        }

        public TEntityHeaderPair Update(TEntityHeaderPair pair)
        {
            TBackEndEntityHeaderPair backEndEntityHeaderPair = m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB()
                .Update(ConvertFrontToBackEnd(pair));

            TEntityHeaderPair savedPair = ConvertBackEndToFront(backEndEntityHeaderPair);
            m_cacheService.Set(savedPair.Id, savedPair);

            return savedPair;
        }

        /// <summary>
        /// All adds, updates and deletes go to the database in one call. Cache entries for deleted
        /// ids are removed first, and then each returned row is cached. Because of that order, an
        /// id that is both deleted and returned ends up in the cache.
        /// </summary>
        public IList<TEntityHeaderPair> Update(IList<TEntityHeaderPair> addList, IList<TEntityHeaderPair> updateList, IList<Guid> deleteList)
        {
            List<TBackEndEntityHeaderPair> backEndAddList = addList.Select(ConvertFrontToBackEnd).ToList();
            List<TBackEndEntityHeaderPair> backEndUpdateList = updateList.Select(ConvertFrontToBackEnd).ToList();
            IList<TBackEndEntityHeaderPair> backEndSavedList = m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB()
                .Update(backEndAddList, backEndUpdateList, deleteList);

            foreach (Guid deleteId in deleteList)
            {
                m_cacheService.Remove(deleteId);
            }
            List<TEntityHeaderPair> savedList = backEndSavedList.Select(ConvertBackEndToFront).ToList();
            foreach (TEntityHeaderPair savedPair in savedList)
            {
                m_cacheService.Set(savedPair.Id, savedPair);
            }

            return savedList;
        }

        public void Delete(Guid id)
        {
            // The database is changed before the cache, so a failing delete leaves the cached pair
            // in place.
            m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB().Delete(id);
            m_cacheService.Remove(id);
        }

        public virtual void Initialize(SyncConfig config)
        {
            m_config = config as OutlookSyncConfig;
        }

        #endregion

        #region Helper method

        /// <summary>
        /// Only the counts are compared. For example, a cache of 10 against a database count of 12
        /// causes a full reload of all 12 rows for the user, but two sets of 10 different rows keep
        /// the cached ones.
        /// </summary>
        private void RefreshCache()
        {
            // 用户切换的时候刷新缓存
            if (m_currentUserId != m_config.UserId)
            {
                m_cacheService.ClearCache();
                m_currentUserId = m_config.UserId;
            }

            // 如果数据总数不相等也刷新缓存（数据库修改等）
            int cacheCount = m_cacheService.GetCount();
            int dbCount = m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB().Count(m_config.UserId);
            if (cacheCount != dbCount)
            {
                m_cacheService.ClearCache();

                IList<TBackEndEntityHeaderPair> backEndEntityHeaderPairs = m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB().LoadAll(m_config.UserId);
                foreach (TBackEndEntityHeaderPair backEndEntityHeaderPair in backEndEntityHeaderPairs)
                {
                    TEntityHeaderPair entityHeaderPair = ConvertBackEndToFront(backEndEntityHeaderPair);
                    m_cacheService.Set(entityHeaderPair.Id, entityHeaderPair);
                }
            }
        }

        /// <summary>
        /// A null row gives null. The ExternalId stays null when the row's entry id is blank, and
        /// in that case the store id column is ignored.
        /// </summary>
        protected virtual TEntityHeaderPair ConvertBackEndToFront(TBackEndEntityHeaderPair backEndEntityHeaderPair)
        {
            if (backEndEntityHeaderPair == null)
            {
                return default;
            }

            TEntityHeaderPair outlookEntityPair = new TEntityHeaderPair
            {
                Id = backEndEntityHeaderPair.Id,
                OwnerId = backEndEntityHeaderPair.OwnerId,
                JalneLixId = backEndEntityHeaderPair.JalneLixId,
                JalneLixLastSync = backEndEntityHeaderPair.JalneLixLastSync,
                FolderId = backEndEntityHeaderPair.FolderId,
                ExternalLastSync = backEndEntityHeaderPair.ExternalLastSync,
                HeaderPairState = backEndEntityHeaderPair.HeaderPairState,
                IsRemoved = backEndEntityHeaderPair.IsRemoved,
                Timestamp = backEndEntityHeaderPair.Timestamp,
                Version = backEndEntityHeaderPair.Version
            };

            if (!string.IsNullOrWhiteSpace(backEndEntityHeaderPair.ExternalId))
            {
                outlookEntityPair.ExternalId = new OutlookEntryId(backEndEntityHeaderPair.StoreId, backEndEntityHeaderPair.ExternalId);
            }

            return outlookEntityPair;
        }

        /// <summary>
        /// A null ExternalId writes null to both the entry id and the store id columns, and reading
        /// that row back gives a null ExternalId again.
        /// </summary>
        protected virtual TBackEndEntityHeaderPair ConvertFrontToBackEnd(TEntityHeaderPair entityHeaderPair)
        {
            if (entityHeaderPair == null)
            {
                return default;
            }

            TBackEndEntityHeaderPair backEndEntityHeaderPair = new TBackEndEntityHeaderPair
            {
                Id = entityHeaderPair.Id,
                OwnerId = entityHeaderPair.OwnerId,
                JalneLixId = entityHeaderPair.JalneLixId,
                JalneLixLastSync = entityHeaderPair.JalneLixLastSync,
                ExternalId = entityHeaderPair.ExternalId?.EntryId,
                StoreId = entityHeaderPair.ExternalId?.StoreId,
                FolderId = entityHeaderPair.FolderId,
                ExternalLastSync = entityHeaderPair.ExternalLastSync,
                HeaderPairState = entityHeaderPair.HeaderPairState,
                IsRemoved = entityHeaderPair.IsRemoved,
                Timestamp = entityHeaderPair.Timestamp,
                Version = entityHeaderPair.Version
            };

            return backEndEntityHeaderPair;
        }

        /// <summary>
        /// Reads the database directly, not the cache, and builds one OutlookFolderId for each
        /// distinct store id and folder id pair stored for the account's owner.
        /// </summary>
        public virtual IList<OutlookFolderId> GetOutlookFolderIds(OutlookAccount outlookAccount)
        {
            IList<(string storeId, string folderId)> tuples = m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB().LoadAllDistinctFolderIds(outlookAccount.OwnerId);
            IList<OutlookFolderId> outlookFolderIds = new List<OutlookFolderId>();
            foreach ((string storeId, string folderId) in tuples)
            {
                OutlookFolderId outlookFolderId = new OutlookFolderId(storeId, folderId);
                outlookFolderIds.Add(outlookFolderId);
            }

            return outlookFolderIds;
        }

        public virtual void UpdateStoreId(OutlookAccount outlookAccount, IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            // A null or empty map changes nothing, and the cache is left as it is.
            if (newStoreIdsByOldStoreId == null || newStoreIdsByOldStoreId.Count == 0) 
            {
                return; 
            } 

            m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB().UpdateStoreIds(outlookAccount.OwnerId, newStoreIdsByOldStoreId);
            // The whole cache is cleared, not patched. The next RefreshCache then sees a cache
            // count of 0 against the database count and reloads, unless the user has no rows at
            // all.
            m_cacheService.ClearCache();
        }

        public virtual void UpdateFolderId(OutlookAccount outlookAccount, IDictionary<OutlookFolderId, OutlookFolderId> newFolderIdByOldFolderIdDictionary)
        {
            if (newFolderIdByOldFolderIdDictionary == null || newFolderIdByOldFolderIdDictionary.Count == 0)
            {
                return;
            }

            // Each old-to-new folder mapping is flattened into one tuple in the order old store,
            // old folder, new store, new folder, which is the shape UpdateFolderIds takes.
            IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> tuples = new List<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)>();
            foreach (KeyValuePair<OutlookFolderId, OutlookFolderId> keyValuePair in newFolderIdByOldFolderIdDictionary) 
            { 
                tuples.Add((keyValuePair.Key.StoreId, keyValuePair.Key.FolderId, keyValuePair.Value.StoreId, keyValuePair.Value.FolderId));
            }

            m_outlookEntityHeaderPairDBFactory.GetHeaderPairDB().UpdateFolderIds(outlookAccount.OwnerId, tuples);
            // As with store ids, clearing the cache forces the next load to read the renamed
            // folders from the database.
            m_cacheService.ClearCache();
        }

        #endregion
    }
}
