using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// An entity that names its owner.
/// </summary>
public interface IOwnerEntity
{
    Guid OwnerId { get; }
}
