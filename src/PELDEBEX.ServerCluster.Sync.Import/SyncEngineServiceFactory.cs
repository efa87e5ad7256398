/*
 * Abstract base for asynchronous factories that produce a sync engine service for a given
 * sync-info type.
 */
using System.Threading.Tasks;


namespace PELDEBEX.ServerCluster.Sync.Import
{
    public abstract class SyncEngineServiceFactory<TSyncInfo> : ISyncEngineServiceFactory<TSyncInfo>
    {
        public abstract Task<ISyncEngineService<TSyncInfo>> Create();
    }
}
