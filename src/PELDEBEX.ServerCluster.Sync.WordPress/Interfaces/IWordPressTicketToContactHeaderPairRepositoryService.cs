
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketToContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketToContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTicketToContactHeaderPair>
    {
    }
}
