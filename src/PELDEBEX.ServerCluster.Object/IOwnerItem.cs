using System;

namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// An item that names its kind and its owner.
/// </summary>
public interface IOwnerItem
{
    ItemType ItemType { get; }

    Guid OwnerId { get; }
}
