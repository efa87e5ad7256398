
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressContactHeaderPair>
    {
    }
}
