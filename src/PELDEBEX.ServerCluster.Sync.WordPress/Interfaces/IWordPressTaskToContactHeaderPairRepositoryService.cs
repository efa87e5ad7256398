using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskToContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTaskToContactHeaderPair>
    {
    }
}
