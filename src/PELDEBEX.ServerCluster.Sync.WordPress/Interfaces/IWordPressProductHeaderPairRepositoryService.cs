
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProductHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProductHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressProductHeaderPair>
    {
    }
}
