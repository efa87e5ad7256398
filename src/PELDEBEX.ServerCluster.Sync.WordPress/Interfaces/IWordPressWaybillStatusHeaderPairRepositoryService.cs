
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillStatusHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillStatusHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressWaybillStatusHeaderPair>
    {
    }
}
