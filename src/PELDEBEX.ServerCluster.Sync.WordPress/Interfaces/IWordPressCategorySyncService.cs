
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCategorySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCategorySyncService : ISyncService
    {
    }
}
