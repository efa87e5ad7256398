/*
 * Reads category sync headers, which are lightweight projections of Category rows, for one owner
 * or for all categories whose owner is not Guid.Empty. Rows are selected either by a minimum
 * timestamp or by an explicit id list. Every query shares the ObjectToSyncHeader projection, and
 * each result is keyed by category Id. The owned-and-shared variants first call the matching
 * per-user LoadAll. They then add categories that non-removed category share records grant to the
 * user, so the combined result is built in two passes on one dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class CategorySyncHeaderService : ICategorySyncHeaderService
    {
        private readonly ICategoryDao _categoryDao;
        private readonly ISharedEntityDao _sharedEntityDao;

        public CategorySyncHeaderService(ICategoryDao categoryDao, ISharedEntityDao sharedEntityDao)
        {
            _categoryDao = categoryDao;
            _sharedEntityDao = sharedEntityDao;
        }

        /// <summary>
        /// Kept as an expression tree rather than a compiled delegate, so the query provider can
        /// translate the projection into the query itself. LastUpdate is filled from the entity's
        /// Timestamp.
        /// </summary>
        protected Expression<Func<Category, CategorySyncHeader>> ObjectToSyncHeader
        {
            get
            {
                return e => new CategorySyncHeader
                                {
                                    Id = e.Id,
                                    Path = e.Path,
                                    ParentId = e.ParentId,
                                    Name = e.Name,
                                    OwnerId = e.OwnerId,
                                    IsRemoved = e.IsRemoved,
                                    LastUpdate = e.Timestamp
                                };
            }
        }

        [TransactionAttribute(ReadOnly = true)]
        public IDictionary<Guid, CategorySyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
        {
            // The bound is inclusive, so a row stamped exactly at lastSyncedDateTime is returned
            // again.
            return _categoryDao.GetQuery().Where(e => e.OwnerId == userId && e.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(e => e.Id);
        }

        [TransactionAttribute(ReadOnly = true)]
        public IDictionary<Guid, CategorySyncHeader> LoadAll(Guid userId, IList<Guid> idList)
        {
            var resultList = new Dictionary<Guid, CategorySyncHeader>();
            // Ids are matched one Split(2000) sublist at a time, with one category query per
            // sublist, and the rows are merged into a single dictionary.
            foreach (IList<Guid> subList in idList.Split(2000))
	        {
                foreach (CategorySyncHeader result in _categoryDao.GetQuery().Where(e => (e.OwnerId == userId) && subList.Contains(e.Id)).Select(ObjectToSyncHeader))
                {
                    // Assigning through the indexer means an id appearing in more than one
                    // sublist, or twice in idList, just overwrites the same entry instead of
                    // throwing.
                    resultList[result.Id] = result;
                }
	        }
            return resultList;
        }

        [TransactionAttribute(ReadOnly = true)]
        public IDictionary<Guid, CategorySyncHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            // Same as the per-user timestamp overload, except that any category whose owner is not
            // Guid.Empty qualifies.
            return _categoryDao.GetQuery().Where(e => (e.OwnerId != Guid.Empty) && e.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(e => e.Id);
        }

        [TransactionAttribute(ReadOnly = true)]
        public IDictionary<Guid, CategorySyncHeader> LoadAll(IList<Guid> idList)
        {
            var resultList = new Dictionary<Guid, CategorySyncHeader>();
            foreach (IList<Guid> subList in idList.Split(2000))
            {
                // Categories whose OwnerId is Guid.Empty are never returned, even when their id is
                // in idList.
                foreach (CategorySyncHeader result in _categoryDao.GetQuery().Where(e => (e.OwnerId != Guid.Empty) && subList.Contains(e.Id)).Select(ObjectToSyncHeader))
                {
                    resultList[result.Id] = result;
                }
            }
            return resultList;
        }

        [TransactionAttribute(ReadOnly = true)]
        public IDictionary<Guid, CategorySyncHeader> LoadAllOwnedAndShared(Guid userId, DateTime lastSyncedDateTime)
        {
            IDictionary<Guid, CategorySyncHeader> resultList = LoadAll(userId, lastSyncedDateTime);

            // This stays an IQueryable and is never enumerated on its own. It is composed into the
            // category query below as a nested Contains, so only one query runs.
            IQueryable<Guid> sharedEntityIdList = _sharedEntityDao.GetQuery()
                .Where(e => ((int)e.EntityType == (int)EntityType.Category) && (e.UserId == userId) && !e.IsRemoved)
                .Select(e => e.EntityId);

            // Shared categories are added regardless of lastSyncedDateTime. If a category is both
            // owned and shared, its owned entry is overwritten with an identical header.
            foreach (CategorySyncHeader result in _categoryDao.GetQuery().Where(e => sharedEntityIdList.Contains(e.Id)).Select(ObjectToSyncHeader))
            {
                resultList[result.Id] = result;
            }
            return resultList;
        }

        [TransactionAttribute(ReadOnly = true)]
        public IDictionary<Guid, CategorySyncHeader> LoadAllOwnedAndShared(Guid userId, IList<Guid> idList)
        {
            // Owned matches come first. The loop below then adds the requested ids that are shared
            // with the user, so ids that are neither owned nor shared are dropped.
            IDictionary<Guid, CategorySyncHeader> resultList = LoadAll(userId, idList);

            IQueryable<Guid> sharedEntityIdList = _sharedEntityDao.GetQuery()
                .Where(e => ((int)e.EntityType == (int)EntityType.Category) && (e.UserId == userId) && !e.IsRemoved)
                .Select(e => e.EntityId);

            foreach (IList<Guid> subList in idList.Split(2000))
            {
                // Both conditions must hold. An id is added only if it was requested and an active
                // category share for this user exists.
                foreach (CategorySyncHeader result in _categoryDao.GetQuery().Where(e => subList.Contains(e.Id) && sharedEntityIdList.Contains(e.Id)).Select(ObjectToSyncHeader))
                {
                    resultList[result.Id] = result;
                }
            }
            return resultList;
        }
    }
}
