/*
 * Builds per-user sync headers for entities, keyed by entity Id, either for all changes since a
 * sync time or for a given Id list. Each LoadAll first projects the user's live entities through
 * ObjectToSyncHeader, then overlays deleted ones from the history service, projected through
 * ObjectHistoryToSyncHeader, inside a read-only transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Spring.Data.NHibernate;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public abstract class EntityHeaderService<TEntity, TEntityHistory, TEntitySyncHeader> : ObjectHeaderService<TEntity, TEntityHistory, TEntitySyncHeader>,
        IEntityHeaderService<TEntitySyncHeader>
        where TEntity : IEntityBase
        where TEntityHistory : IHistoryBase, TEntity
        where TEntitySyncHeader : GuidIdSyncHeader, new()
    {
        /// <summary>
        /// The base constructor receives this same instance; it is kept here under its
        /// history-service type so LoadAllDeleted can be called.
        /// </summary>
        private readonly IEntityHistoryService<TEntityHistory> m_entityHistoryService;
        protected EntityHeaderService(IObjectDao<TEntity> objectDao, IEntityHistoryService<TEntityHistory> entityHistoryService)
            : base(objectDao, entityHistoryService)
        {
            m_entityHistoryService = entityHistoryService;
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public virtual IDictionary<Guid, TEntitySyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
        {
            var result = m_objectDao.GetQuery()
                .Where(m => m.OwnerId == userId && m.Timestamp >= lastSyncedDateTime)
                .Select(ObjectToSyncHeader).ToDictionary(m => m.Id);

            foreach (var s in m_entityHistoryService.LoadAllDeleted<TEntitySyncHeader>(ObjectHistoryToSyncHeader, userId, lastSyncedDateTime))
            {
                // Indexer assignment, not Add, lets a deleted header replace a live header with
                // the same Id instead of throwing.
                result[s.Id] = s;
            }

            return result;
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public virtual IDictionary<Guid, TEntitySyncHeader> LoadAll(Guid userId, IList<Guid> idList)
        {
            var result = new Dictionary<Guid, TEntitySyncHeader>();

            // Each batch from Split(2000) runs its own query, and the results merge into one
            // dictionary, so Contains never receives the whole list at once.
            foreach (var tempIdList in idList.Split(2000))
            {
                foreach (var s in m_objectDao.GetQuery()
                    .Where(m => m.OwnerId == userId && tempIdList.Contains(m.Id))
                    .Select(ObjectToSyncHeader))
                {
                    result[s.Id] = s;
                }
            }

            // Deletions are looked up with the full, unsplit Id list, and they override any live
            // header with the same Id.
            foreach (var s in m_entityHistoryService.LoadAllDeleted<TEntitySyncHeader>(ObjectHistoryToSyncHeader, userId, idList))
            {
                result[s.Id] = s;
            }

            return result;

        }
    }
}
