
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToTaskSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityToTaskSyncService : ISyncService
    {
    }
}
