
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectSyncService : ISyncService
    {
    }
}
