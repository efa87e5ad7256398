
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanySyncService : ISyncService
    {
    }
}
