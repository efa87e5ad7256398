/*
 * Exposes a read-only owner id for any implementing type.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IOwnerBase
{
    Guid OwnerId { get; }
}
