
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectCustomFieldHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectCustomFieldHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressProjectCustomFieldHeaderPair>
    {
    }
}
