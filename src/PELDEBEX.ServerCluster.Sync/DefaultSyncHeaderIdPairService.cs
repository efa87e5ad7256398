/*
 * Closes the generic header id pair service with Guid as its first id type and adds no behaviour;
 * the repository service goes straight to the base constructor.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// 同步Header Id对的服务
    /// </summary>
    public class DefaultSyncHeaderIdPairService<TId, THeaderIdPair> : BaseDefaultSyncHeaderIdPairService<System.Guid, TId, THeaderIdPair>,
        ISyncHeaderIdPairService<TId>
        where THeaderIdPair : HeaderIdPair<TId>,
        new()
    {
        public DefaultSyncHeaderIdPairService(ISyncHeaderIdPairRepositoryService<TId, THeaderIdPair> syncHeaderIdRepositoryService) : base(syncHeaderIdRepositoryService)
        {
        }
    }
}
