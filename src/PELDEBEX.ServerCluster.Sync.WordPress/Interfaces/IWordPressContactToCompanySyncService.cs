using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactToCompanySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactToCompanySyncService : ISyncService
    {
    }
}
