
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactToCategorySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactToCategorySyncService : ISyncService
    {
    }
}
