/*
 * Keeps an in-memory cache of header id pairs, each linking a JalneLix id with an external id. The
 * cache is loaded lazily from the repository service and indexed two ways: by either side's id,
 * and by the pair's Guid. Initialize must run first, because it creates both indexes and clears
 * the list so the next LoadAll reads from the repository. Update fills the cache and builds
 * insert, update and delete lists through GetUpdateList. It sends them to the repository in one
 * call, then RefreshDictionary aligns both indexes with what the repository returned. Only LoadAll
 * fills m_headerIdPairs; RefreshDictionary changes the two indexes, not that list.
 */
using PELDEBEX.ServerCluster.Core;

using PELDEBEX.Utils.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// This base class provides the default interface implementation for sync services to manage the sync header pair relationship.
    /// <para>
    /// 该基类为同步服务提供了管理同步表头关系的默认接口实现。
    /// </para>
    /// </summary>
    /// <typeparam name="TJalneLixId"></typeparam>
    /// <typeparam name="TExternalId"></typeparam>
    /// <typeparam name="THeaderIdPair"></typeparam>
    public partial class BaseDefaultSyncHeaderIdPairService<TJalneLixId, TExternalId, THeaderIdPair> : IBaseSyncHeaderIdPairService<TJalneLixId, TExternalId> where THeaderIdPair : BaseHeaderIdPair<TJalneLixId, TExternalId>, new()
    {

        /// <summary>
        /// Source of every load and the single point through which inserts, updates and deletes are
        /// written.
        /// </summary>
        private readonly IBaseSyncHeaderIdPairRepositoryService<TJalneLixId, TExternalId, THeaderIdPair> m_syncHeaderIdRepositoryService;

        /// <summary>
        /// Set of all existing values ​​from loading or updating or adding
        /// <para>
        /// 加载或更新或添加的所有现有值的集合
        /// </para>
        /// </summary>
        protected IList<THeaderIdPair> m_headerIdPairs = null;

        /// <summary>
        /// Get the collection of HeaderPairs from the shared primary key of Id1 (JalneLixId) or Id2 (ExternalId)
        /// <para>
        /// 从 Id1(JalneLixId) 或 Id2(ExternalId) 的共享主键中获取 HeaderPair 的集合
        /// </para>
        /// </summary>
        protected DoubleSideKeyDictionary<BaseHeaderIdPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId> m_syncHeaderIdPairDictionary;

        /// <summary>
        /// Get the HeaderIdPairs from Id with its Key
        /// <para>
        /// 从ID及其密钥获取HeaderIdPairs
        /// </para>
        /// </summary>
        protected IDictionary<Guid, DoubleSideKeyItem<BaseHeaderIdPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>> m_headerIdPairsById ;
        /// <summary>
        /// Only stores the repository; both indexes stay null until Initialize is called.
        /// </summary>
        public BaseDefaultSyncHeaderIdPairService(IBaseSyncHeaderIdPairRepositoryService<TJalneLixId, TExternalId, THeaderIdPair> syncHeaderIdRepositoryService)
        {
            this.m_syncHeaderIdRepositoryService = syncHeaderIdRepositoryService;
        }

        public virtual void Initialize(SyncConfig config)
        {
            this.m_syncHeaderIdRepositoryService.Initialize(config);
            // Setting the list to null is what makes the next LoadAll query the repository again
            // instead of returning early.
            m_headerIdPairs = null;
            m_syncHeaderIdPairDictionary = new DoubleSideKeyDictionary<BaseHeaderIdPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(true);
            m_headerIdPairsById = new Dictionary<Guid, DoubleSideKeyItem<BaseHeaderIdPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>>();
        }

        /// <summary>
        /// Load the unsuccess headerPair.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> LoadAllUnSuccessHeaderPairs()
        {
            this.LoadAll();
            // Loads the cache if needed and returns a new list of every pair whose state is
            // anything other than Success, including None.
            return this.m_headerIdPairs.Where(m => m.HeaderPairState != HeaderPairState.Success).ToList();
        }

        /// <summary>
        /// 查询存在且有效的关系。
        /// </summary>
        /// <param name="jalneLixIds"></param>
        /// <param name="externalIds"></param>
        /// <returns></returns>
        public IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> LoadAllValidHeaderPairs(IList<TJalneLixId> jalneLixIds, IList<TExternalId> externalIds)
        {
            this.LoadAll();
            return this.m_headerIdPairs;
        }

        public virtual IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> Update(BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair)
        {
            // Runs before the argument checks, so the cache is filled even when the call returns
            // early with an empty list.
            this.LoadAll();  

            if (headerPair == null)
            {
                return new List<BaseHeaderIdPair<TJalneLixId, TExternalId>>();
            }

            // With neither side's header present there is nothing to pair, so nothing is sent to
            // the repository.
            if (headerPair.JalneLixSyncHeader == null && headerPair.ExternalSyncHeader == null)
            {
                return new List<BaseHeaderIdPair<TJalneLixId, TExternalId>>();
            }

            var updatedListTuple = this.GetUpdateList(headerPair);

            var saveDBList = updatedListTuple.insertList;
            var updateDBList = updatedListTuple.updateList;
            var deleteDBList = updatedListTuple.deleteList;

            // The list returned by the repository, not the lists that were sent, is what goes into
            // the indexes and back to the caller.
            var updatedList = this.m_syncHeaderIdRepositoryService.Update(saveDBList, updateDBList, deleteDBList);
            // Must follow the repository call so the indexes only reflect changes that were
            // written.
            this.RefreshDictionary(updatedList, deleteDBList);
            return updatedList;
        }

        /// <summary>
        /// Clears one side of the pair and resets its state to None, so the pair no longer counts
        /// as Success.
        /// </summary>
        protected virtual void ClearJalneLixInfo(BaseHeaderIdPair<TJalneLixId, TExternalId> headerIdPair)
        {
            headerIdPair.JalneLixId = default(TJalneLixId);
            headerIdPair.JalneLixLastSync = null;
            headerIdPair.HeaderPairState = HeaderPairState.None;
        }
        protected virtual void ClearExternalInfo(BaseHeaderIdPair<TJalneLixId, TExternalId> headerIdPair)
        {
            headerIdPair.ExternalId = default(TExternalId);
            headerIdPair.ExternalLastSync = null;
            headerIdPair.HeaderPairState = HeaderPairState.None;
        }

        protected THeaderIdPair CreateNewHeaderIdPair()
        {
            return new THeaderIdPair();
        }

        /// <summary>
        /// Deleted Guids are handled first; then updated pairs are handled in two passes. The first
        /// pass removes every old key, and the second adds the new keys. Example: pair A moves from
        /// Id1 5 to 7 while pair B takes 5. In a single pass, with B processed before A, removing
        /// A's old key 5 would drop B's new entry.
        /// </summary>
        protected void RefreshDictionary(IList<THeaderIdPair> updatedList, IList<Guid> deleteList)
        {
            foreach (var id in deleteList)
            {
                if(this.m_headerIdPairsById.TryGetValue(id,out var pair))
                {
                    var oldId1 = pair.Id1;
                    // A side left at its default value is skipped, as it is after
                    // ClearJalneLixInfo or ClearExternalInfo.
                    if (!oldId1.IsDefault())
                    {
                        this.m_syncHeaderIdPairDictionary.DeleteDataById1(oldId1);
                    }                    
                    var oldId2 = pair.Id2;
                    if (!oldId2.IsDefault())
                    {
                        this.m_syncHeaderIdPairDictionary.DeleteDataById2(oldId2);
                    }
                    // The Guid entry is removed only after both side keys are gone, since they are
                    // read from it.
                    this.m_headerIdPairsById.Remove(id);
                }
            }

            // A null or empty result leaves the indexes as they are after the deletions.
            if (updatedList != null && updatedList.Count > 0)
            {
                foreach (var headerPair in updatedList)
                {
                    if (this.m_headerIdPairsById.TryGetValue(headerPair.Id, out var pair))
                    {
                        var oldId1 = pair.Id1;
                        if (!oldId1.IsDefault())
                        {
                            this.m_syncHeaderIdPairDictionary.DeleteDataById1(oldId1);
                        }
                        var oldId2 = pair.Id2;
                        if (!oldId2.IsDefault())
                        {
                            this.m_syncHeaderIdPairDictionary.DeleteDataById2(oldId2);
                        }
                        this.m_headerIdPairsById.Remove(headerPair.Id);
                    }
                }

                // Each pair is indexed under its current ids, which may differ from the keys
                // removed above.
                foreach (var headerPair in updatedList)
                {
                    var doubleKeyPair =
                        new DoubleSideKeyItem<BaseHeaderIdPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(headerPair, GetJalneLixId(headerPair), GetExternalId(headerPair));
                    this.m_syncHeaderIdPairDictionary.SaveOrUpdate(doubleKeyPair);
                    // The indexer overwrites any entry for the Guid rather than throwing on a
                    // duplicate.
                    this.m_headerIdPairsById[headerPair.Id] = doubleKeyPair;
                }
            }

        }
        protected void LoadAll()
        {
            // Once loaded, the cache is reused until Initialize resets it; later changes reach it
            // only through RefreshDictionary.
            if (m_headerIdPairs != null)
            {
                return;
            }

            m_headerIdPairs = m_syncHeaderIdRepositoryService.LoadAllHeaderPairs();
            AddHeaderIdPairToDictionary(m_headerIdPairs);
        }

        /// <summary>
        /// Pairs whose Guid is already indexed are skipped, so existing entries win over duplicates
        /// in the input.
        /// </summary>
        protected void AddHeaderIdPairToDictionary(IList<THeaderIdPair> headerIdPairs)
        {
            foreach (var headerIdPair in headerIdPairs)
            {
                if (!this.m_headerIdPairsById.ContainsKey(headerIdPair.Id))
                {
                    var doubleKeyPair =
                        new DoubleSideKeyItem<BaseHeaderIdPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(headerIdPair, GetJalneLixId(headerIdPair), GetExternalId(headerIdPair));
                    this.m_headerIdPairsById[headerIdPair.Id] = doubleKeyPair;
                    this.m_syncHeaderIdPairDictionary.SaveOrUpdate(doubleKeyPair);
                }
            }
        }

        /// <summary>
        /// A null pair yields the default id, the same value RefreshDictionary treats as no key.
        /// </summary>
        protected TJalneLixId  GetJalneLixId(BaseHeaderIdPair<TJalneLixId, TExternalId> objectIdPair)
        {
            if (objectIdPair != null)
            {
                return objectIdPair.JalneLixId;
            }
            else
            {
                return default(TJalneLixId);
            }

        }
        protected TExternalId GetExternalId(BaseHeaderIdPair<TJalneLixId, TExternalId> headerIdPair)
        {
            if (headerIdPair != null)
            {
                return headerIdPair.ExternalId;
            }
            else
            {
                return default(TExternalId); ;
            }
        }
    }
}
