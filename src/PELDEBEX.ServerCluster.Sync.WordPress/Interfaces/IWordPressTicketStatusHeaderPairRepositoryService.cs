
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketStatusHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketStatusHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTicketStatusHeaderPair>
    {
    }
}
