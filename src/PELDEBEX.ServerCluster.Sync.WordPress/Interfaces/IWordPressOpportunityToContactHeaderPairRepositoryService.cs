
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityToContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressOpportunityToContactHeaderPair>
    {
    }
}
