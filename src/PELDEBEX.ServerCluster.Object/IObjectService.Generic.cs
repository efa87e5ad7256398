/*
 * Typed object service with Guid-independent ids, paged loading and a save variant for replicate
 * mode.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectService<TObject, TId> : IObjectService, IService where TObject : IObjectBase<TId>
{
    IList<TObject> LoadAll();

    /// <summary>
    /// The paged overload returns a ListResponse rather than a plain list.
    /// </summary>
    ListResponse<TObject> LoadAll(PageSortFilter pageSortFilter);

    TObject Save(TObject obj);

    TObject Save(TObject obj, bool replicateMode);

    TObject Update(TObject obj);

    void Delete(TObject obj);

    void Delete(TId id);

    TObject Get(TId id);

    TObject Load(TId id);

    /// <summary>
    /// Loads several objects in one call from a list of ids.
    /// </summary>
    IList<TObject> LoadAllByIds(IList<TId> ids);
}
