
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaxHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaxHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTaxHeaderPair>
    {
    }
}
