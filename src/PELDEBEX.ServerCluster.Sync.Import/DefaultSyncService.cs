/*
 * Base sync service that requires sync info derived from DefaultSyncInfo and passes the engine
 * factory and account info service straight to SyncService.
 */
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Import;

public abstract class DefaultSyncService<TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo, TSyncInfo> :
    SyncService<TSyncInfo>
    where TSyncInfo : DefaultSyncInfo<TJalneLixSyncHeaderInfo, TExternalSyncHeaderInfo>
{
    protected DefaultSyncService(ISyncEngineServiceFactory<TSyncInfo> syncEngineServiceFactory, ISyncAccountInfoService syncAccountInfoService) :
        base(syncEngineServiceFactory, syncAccountInfoService)
    {
    }
}
