using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// Guid-keyed typed service operations.
/// </summary>
public interface IObjectService<TObject> : IObjectService<TObject, Guid> where TObject : IObjectBase
{
}
