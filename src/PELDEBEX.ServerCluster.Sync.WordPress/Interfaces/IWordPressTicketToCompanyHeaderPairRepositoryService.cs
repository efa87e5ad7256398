
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketToCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketToCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTicketToCompanyHeaderPair>
    {
    }
}
