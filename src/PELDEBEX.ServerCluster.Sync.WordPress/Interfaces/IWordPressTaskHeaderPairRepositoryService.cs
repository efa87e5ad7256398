
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTaskHeaderPair>
    {
    }
}
