
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityCustomFieldHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityCustomFieldHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressOpportunityCustomFieldHeaderPair>
    {
    }
}
