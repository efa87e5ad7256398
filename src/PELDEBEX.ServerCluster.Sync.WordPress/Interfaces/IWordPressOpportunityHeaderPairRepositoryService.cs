
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressOpportunityHeaderPair>
    {
    }
}
