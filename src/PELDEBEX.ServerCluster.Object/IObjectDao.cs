/*
 * Typed DAO over objects of type T whose Id type must match TId; it also implements IExists<TId>.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectDao<T, in TId> : IObjectDao, IExists<TId> where T : IObjectBase<TId>
{
    IList<T> LoadAll();

    /// <summary>
    /// This overload still takes an entity type name, unlike the parameterless GetQuery.
    /// </summary>
    IQueryable<TQuery> GetQuery<TQuery>(string entityType);

    IQueryable<T> GetQuery();

    /// <summary>
    /// Constrained to IObjectBase, so it queries Guid-keyed objects whatever TId is.
    /// </summary>
    IQueryable<TObject> GetQuery<TObject>() where TObject : IObjectBase;

    T Get(TId id);

    T Load(TId id);

    T Save(T obj);

    T Update(T obj);

    T Replicate(T obj);

    void Delete(T obj);

    void Delete(TId id);

    void Merge(T obj);

    void Evict(T obj);
}
