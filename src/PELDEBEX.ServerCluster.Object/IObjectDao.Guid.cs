using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// Any data access object, named by the services that take their DAO untyped and cast it.
/// </summary>
public interface IObjectDao : IObjectBaseDao
{
}

/// <summary>
/// Guid-keyed typed data access, as ObjectDao&lt;T&gt; gives it.
/// </summary>
public interface IObjectDao<T> : IObjectDao<T, Guid>, IExists where T : IObjectBase
{
    T SaveOrUpdate(T obj);
}
