
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillToContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillToContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressWaybillToContactHeaderPair>
    {
    }
}
