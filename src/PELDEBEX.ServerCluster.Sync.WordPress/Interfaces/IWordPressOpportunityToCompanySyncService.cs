using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToCompanySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityToCompanySyncService : ISyncService
    {
    }
}
