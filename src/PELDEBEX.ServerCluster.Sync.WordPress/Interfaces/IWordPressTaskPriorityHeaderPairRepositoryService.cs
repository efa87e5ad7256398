
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskPriorityHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskPriorityHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTaskPriorityHeaderPair>
    {
    }
}
