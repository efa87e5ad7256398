/*
 * Untyped service contract with type lookup, a change event and an existence check by Guid.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectService : IService
{
    Type GetObjectType();

    event EventHandler<ChangedEventArgs> Changed;

    /// <summary>
    /// Its signature matches EventHandler&lt;ChangedEventArgs&gt;, so it can subscribe directly to
    /// a Changed event.
    /// </summary>
    void ObjectChanged(object sender, ChangedEventArgs changedEventArgs);

    bool Exists(Guid id);
}
