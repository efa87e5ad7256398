
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillToCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillToCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressWaybillToCompanyHeaderPair>
    {
    }
}
