using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.SyncImpl;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToProjectHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToProjectHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressCompanyToProjectHeaderPair>
    {
    }
}
