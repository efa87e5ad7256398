/*
 * Only the list reference is read-only; IList still exposes Add and Remove.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object;

public interface ISharedToUsers
{
    IList<Guid> SharedToUsers { get; }
}
