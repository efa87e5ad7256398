using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillToContactSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillToContactSyncService : ISyncService
    {
    }
}
