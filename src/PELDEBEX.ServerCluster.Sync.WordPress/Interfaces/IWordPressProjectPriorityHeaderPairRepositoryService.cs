using PELDEBEX.ServerCluster.Sync.Impl;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectPriorityHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectPriorityHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressProjectPriorityHeaderPair>
    {
    }
}
