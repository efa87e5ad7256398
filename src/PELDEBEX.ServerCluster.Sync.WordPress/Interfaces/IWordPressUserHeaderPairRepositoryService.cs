
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressUserHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressUserHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressUserHeaderPair>
    {
    }
}
