using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCurrencySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCurrencySyncService : ISyncService
    {
    }
}
