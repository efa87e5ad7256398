/*
 * Generic base for sync engines that fixes the sync info to a DefaultSyncInfo over the two header
 * info types. It also requires TJalneLixHeader and TExternalHeader to be entity headers keyed by
 * their id types.
 */
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Import;

public abstract class DefaultSyncEngineService<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader, TSyncEntityState, TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo, TSyncInfo> :
    SyncEngineService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
    where TJalneLixHeader : IEntityHeaderBase<TJalneLixId>
    where TExternalHeader : IEntityHeaderBase<TExternalId>
    where TSyncEntityState : DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader>
    where TSyncInfo : DefaultSyncInfo<TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo>
{
    /// <summary>
    /// Adds no behaviour; the three services go straight to the SyncEngineService constructor.
    /// </summary>
    protected DefaultSyncEngineService(IDefaultSyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> syncEngineEntityStateService,
        ISyncEngineHeaderService<TSyncInfo> syncEngineHeaderService, ISyncEngineEntityService<TSyncEntityState, TSyncInfo> syncEngineEntityService) :
        base(syncEngineEntityStateService, syncEngineHeaderService, syncEngineEntityService)
    {
    }
}
