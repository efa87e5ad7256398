
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressCompanyHeaderPair>
    {
    }
}
