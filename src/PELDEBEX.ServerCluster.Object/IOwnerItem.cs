using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// An item that names its owner.
/// </summary>
public interface IOwnerItem
{
    Guid OwnerId { get; }
}
