/*
 * Specializes the base header service to Guid ids for information-flow headers and TId for
 * external ones. The two entity header services and the id pair service go straight to the base,
 * and the class overrides only the pair factory.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// 信息流系统与外部系统的同步Header服务类，TId为外部系统的ID
    /// </summary>
    public class SyncHeaderService<TId, TJalneLixSyncHeader, TExternalSyncHeader> :
        BaseSyncHeaderService<System.Guid, TId, TJalneLixSyncHeader, TExternalSyncHeader>,
        ISyncHeaderService<TId> 
        where TJalneLixSyncHeader: GuidIdSyncHeader, new() 
        where TExternalSyncHeader: SyncHeader<TId> ,new()
    {
        public SyncHeaderService(ISyncEntityHeaderService<System.Guid, TJalneLixSyncHeader> jalneLixEntityHeaderService, ISyncEntityHeaderService<TId, TExternalSyncHeader> externalEntityHeaderService, ISyncHeaderIdPairService<TId> headerIdPairRepositoryService) : base(jalneLixEntityHeaderService, externalEntityHeaderService, headerIdPairRepositoryService)
        {
        }

        public override BaseSyncHeaderPair<System.Guid, TId> CreateSyncHeaderPair(EntityHeader<System.Guid> jalneLixEntityHeader,
            EntityHeader<TId> externalEntityHeader)
        {
            // The pair is built as the concrete SyncHeaderPair<TId> but returned as the base pair
            // type.
            return new SyncHeaderPair<TId>(jalneLixEntityHeader, externalEntityHeader);
        }
    }
}
