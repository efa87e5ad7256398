/*
 * Untyped-entity data access: every call names the entity type as a string, and TEntity must
 * implement IObjectBase, so ids are always Guids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectBaseDao
{
    /// <summary>
    /// GetQuery alone puts no constraint on its type argument.
    /// </summary>
    IQueryable<TQuery> GetQuery<TQuery>(string entityType);

    /// <summary>
    /// Neither Load nor Get can infer TEntity from a string and a Guid, so callers must write the
    /// type argument.
    /// </summary>
    TEntity Load<TEntity>(string entityType, Guid id) where TEntity : IObjectBase;

    TEntity Get<TEntity>(string entityType, Guid id) where TEntity : IObjectBase;

    IList<TEntity> LoadAll<TEntity>(string entityType) where TEntity : IObjectBase;

    TEntity Replicate<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase;

    TEntity Save<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase;

    TEntity Update<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase;

    void Delete<TEntity>(string entityType, TEntity obj) where TEntity : IObjectBase;

    /// <summary>
    /// Like Load, this id-based overload needs TEntity written explicitly.
    /// </summary>
    void Delete<TEntity>(string entityType, Guid id) where TEntity : IObjectBase;
}
