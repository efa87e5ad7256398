using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// An entity that names its kind and its owner.
/// </summary>
public interface IOwnerEntity
{
    EntityType EntityType { get; }

    Guid OwnerId { get; }
}
