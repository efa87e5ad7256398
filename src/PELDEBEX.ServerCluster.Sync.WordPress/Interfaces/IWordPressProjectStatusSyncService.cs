
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectStatusSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectStatusSyncService : ISyncService
    {
    }
}
