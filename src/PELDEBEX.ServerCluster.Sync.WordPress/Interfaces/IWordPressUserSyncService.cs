
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressUserSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressUserSyncService : ISyncService
    {
    }
}
