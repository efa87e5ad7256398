/*
 * Asynchronously creates an engine service for one sync info type.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncEngineServiceFactory<TSyncInfo>
    {
        Task<ISyncEngineService<TSyncInfo>> Create();
    }
}
