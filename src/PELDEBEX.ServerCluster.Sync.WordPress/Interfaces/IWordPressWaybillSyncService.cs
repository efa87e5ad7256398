using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillSyncService : ISyncService
    {
    }
}
