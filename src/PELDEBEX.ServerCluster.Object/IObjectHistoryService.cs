/*
 * History records must carry both history fields and Guid object fields.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectHistoryService<T> : IObjectHistoryService where T : IHistoryBase, IObjectBase
{
    T Get(Guid id);

    IList<T> LoadAllByOriginalId(Guid originalId);

    /// <summary>
    /// The projection is an expression tree, not a compiled delegate, so implementers receive it as
    /// inspectable data.
    /// </summary>
    IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader, DateTime lastSyncedDateTime);

    /// <summary>
    /// This overload selects by original ids and additionally requires TObjectHeader to implement
    /// IId.
    /// </summary>
    IList<TObjectHeader> LoadAllDeleted<TObjectHeader>(Expression<Func<T, TObjectHeader>> objectHistoryToSyncHeader, IList<Guid> originalIdList) where TObjectHeader : IId;
}
