/*
 * Lists one owner's deleted history records, read through the inherited Deleted() source, either
 * since a sync time or by OriginalId, projecting each match through a caller-supplied expression
 * into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// The history of one entity type, with the deletions of one owner's entities on top of the
    /// object history.
    /// </summary>
    public abstract class EntityHistoryService<T> : ObjectHistoryService<T>, IEntityHistoryService<T> where T : class, IEntityBase, IHistoryBase
    {
        /// <summary>
        /// Passes the DAO straight to the base class; this type keeps no state of its own.
        /// </summary>
        protected EntityHistoryService(IObjectHistoryDao<T> entityHistoryDao) : base(entityHistoryDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader, Guid ownerId, DateTime lastSyncedDateTime)
        {
            // The >= bound is inclusive, so a record stamped exactly at lastSyncedDateTime is
            // returned again on the next call with that time.
            return Deleted().Where(e => e.OwnerId == ownerId && e.Timestamp >= lastSyncedDateTime).Select(objectHistoryToSyncHeader).ToList();
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader, Guid ownerId, IList<Guid> originalIdList) where TObjectHeader : IId
        {
            // An empty originalIdList matches no record, so the result is an empty list.
            return Deleted().Where(e => e.OwnerId == ownerId && originalIdList.Contains(e.OriginalId)).Select(objectHistoryToSyncHeader).ToList();
        }
    }
}
