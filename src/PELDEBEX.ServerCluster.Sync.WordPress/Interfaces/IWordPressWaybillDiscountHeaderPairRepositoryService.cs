
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillDiscountHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillDiscountHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressWaybillDiscountHeaderPair>
    {
    }
}
