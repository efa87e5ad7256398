using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactSyncService : ISyncService
    {
    }
}
