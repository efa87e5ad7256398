using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToCompanySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToCompanySyncService : ISyncService
    {
    }
}
