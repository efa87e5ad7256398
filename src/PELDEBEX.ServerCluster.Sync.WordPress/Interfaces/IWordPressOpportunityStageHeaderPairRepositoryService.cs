
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityStageHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityStageHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressOpportunityStageHeaderPair>
    {
    }
}
