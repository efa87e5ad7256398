
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTicketHeaderPair>
    {
    }
}
