/*
 * Minimal asynchronous start and stop contract for the default account sync service.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface IDefaultAccountSyncService
    {
        Task Start();

        Task Stop();
    }
}
