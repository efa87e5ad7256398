
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketCategoryHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketCategoryHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTicketCategoryHeaderPair>
    {
    }
}
