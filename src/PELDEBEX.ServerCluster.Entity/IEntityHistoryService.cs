/*
 * Extends the object history service with loads of deleted entities. Each history record is
 * projected into a caller-chosen header type through an expression.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityHistoryService<T> : IObjectHistoryService<T> where T : IEntityBase, IHistoryBase
    {
        /// <summary>
        /// This overload selects by owner id and a last-synced time.
        /// </summary>
        IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(
            Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader,
            Guid ownerId, DateTime lastSyncedDateTime);

        /// <summary>
        /// This overload takes a list of original ids and also requires the header type to
        /// implement IId.
        /// </summary>
        IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(
            Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader,
            Guid ownerId, IList<Guid> originalIdList) where TObjectHeader : IId;
    }
}
