using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactToCategoryHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactToCategoryHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressContactToCategoryHeaderPair>
    {
    }
}
