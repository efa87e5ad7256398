using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskSyncService : ISyncService
    {
    }
}
