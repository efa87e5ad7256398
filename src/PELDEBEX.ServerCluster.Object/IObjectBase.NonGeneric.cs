/*
 * Fixes the id type to Guid and adds version and removal flags.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectBase : IObjectBase<Guid>
{
    int Version { get; set; }

    bool IsRemoved { get; set; }
}
