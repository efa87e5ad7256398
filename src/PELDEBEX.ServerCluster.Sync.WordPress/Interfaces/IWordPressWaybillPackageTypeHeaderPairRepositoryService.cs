using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillPackageTypeHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillPackageTypeHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressWaybillPackageTypeHeaderPair>
    {
    }
}
