/*
 * Guid-keyed object service adding usage checks, bag updates and a default object.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IPropertyObjectService<TObject> : IObjectService<TObject>, IObjectService<TObject, Guid>, IObjectService, IService where TObject : IObjectBase, IObjectBase<Guid>
{
    bool IsUsed(Guid id);

    /// <summary>
    /// Overloads the single-object Update with one taking an UpdateBag.
    /// </summary>
    UpdateBag<TObject> Update(UpdateBag<TObject> objects);

    TObject GetDefault();
}
