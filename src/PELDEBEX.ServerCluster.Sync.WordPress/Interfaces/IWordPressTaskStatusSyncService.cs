using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskStatusSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskStatusSyncService : ISyncService
    {
    }
}
