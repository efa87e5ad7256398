/*
 * Abstract factory base that adds only a protected constructor to SyncEngineServiceFactory.
 */
namespace PELDEBEX.ServerCluster.Sync.Import;

public abstract class DefaultSyncEngineServiceFactory<TSyncInfo> :
    SyncEngineServiceFactory<TSyncInfo>
{
    protected DefaultSyncEngineServiceFactory()
    {
    }
}
