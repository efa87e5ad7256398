
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityToCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityToCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressOpportunityToCompanyHeaderPair>
    {
    }
}
