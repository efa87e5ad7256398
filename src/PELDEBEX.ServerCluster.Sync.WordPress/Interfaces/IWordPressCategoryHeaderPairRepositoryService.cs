
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCategoryHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCategoryHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressCategoryHeaderPair>
    {
    }
}
