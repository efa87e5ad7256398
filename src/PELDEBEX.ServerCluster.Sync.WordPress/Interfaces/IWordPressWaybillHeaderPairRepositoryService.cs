using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressWaybillHeaderPair>
    {
    }
}
