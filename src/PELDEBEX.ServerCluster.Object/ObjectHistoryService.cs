/*
 * Serves read-only queries over one history type's DAO. It returns single rows by id, every row of
 * one object by OriginalId, and deletion rows projected by a caller's expression or into
 * ObjectHeader records for sync. Each public method runs in a read-only Spring transaction. The
 * deletion queries share the Deleted filter, so they see the same rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Reads the history rows of one object type: a row per change, keyed back to the object by
    /// OriginalId; the rows of deletions tell the sync clients what is gone.
    /// </summary>
    public abstract class ObjectHistoryService<T> : BaseService, IObjectHistoryService<T> where T : class, IHistoryBase, IObjectBase
    {
        protected readonly IObjectHistoryDao<T> m_objectHistoryDao;

        protected ObjectHistoryService(IObjectHistoryDao<T> objectHistoryDao)
        {
            m_objectHistoryDao = objectHistoryDao;
        }

        [Transaction(ReadOnly = true)]
        public virtual T Get(Guid id)
        {
            return m_objectHistoryDao.Get(id);
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<T> LoadAllByOriginalId(Guid originalId)
        {
            // An object with no history rows gives an empty list, not null.
            return m_objectHistoryDao.GetQuery().Where(e => e.OriginalId == originalId).ToList();
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader, DateTime lastSyncedDateTime)
        {
            // The bound is inclusive, so a deletion stamped exactly at lastSyncedDateTime is
            // returned again on the next sync from that time.
            return Deleted().Where(e => e.Timestamp >= lastSyncedDateTime).Select(objectHistoryToSyncHeader).ToList();
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader, IList<Guid> originalIdList) where TObjectHeader : IId
        {
            // An empty originalIdList matches no rows and gives an empty list.
            return Deleted().Where(e => originalIdList.Contains(e.OriginalId)).Select(objectHistoryToSyncHeader).ToList();
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<ObjectHeader> LoadAllDeleted()
        {
            // Id takes OriginalId, so each header names the deleted object, not the history row,
            // and IsRemoved marks it gone.
            return Deleted().Select(e => new ObjectHeader { Id = e.OriginalId, Version = e.Version, Timestamp = e.Timestamp, IsRemoved = true }).ToList();
        }

        /// <summary>The history rows that record a deletion.</summary>
        protected IQueryable<T> Deleted()
        {
            return m_objectHistoryDao.GetQuery().Where(e => e.Operation == AccessOperation.Delete);
        }
    }
}
