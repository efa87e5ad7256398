
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectPrioritySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectPrioritySyncService : ISyncService
    {
    }
}
