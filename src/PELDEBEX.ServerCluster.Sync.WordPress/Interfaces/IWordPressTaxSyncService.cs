using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaxSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaxSyncService : ISyncService
    {
    }
}
