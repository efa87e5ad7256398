/*
 * Contract for a sync entity state with a Guid identity that also exposes a settable RealId Guid.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface IBaseSyncEntityState : IObjectBase<Guid>
    {
        Guid RealId { get; set; }
    }
}
