
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskCustomFieldHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskCustomFieldHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressTaskCustomFieldHeaderPair>
    {
    }
}
