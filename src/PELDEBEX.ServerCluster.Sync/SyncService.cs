/*
 * Closes the base sync service over Guid ids for information-flow entities and TId for external
 * ones, and adds no members. The constructor passes the converter, both entity services and the
 * header service to the base unchanged, and the header service must be the Guid-side
 * ISyncHeaderService<TId>.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// 同步实体服务类
    /// </summary>
    /// <typeparam name="TId"></typeparam>
    /// <typeparam name="TJalneLixEntity"></typeparam>
    /// <typeparam name="TExternalEntity"></typeparam>
    public class SyncService<TId, TJalneLixEntity, TExternalEntity> : BaseSyncService<Guid, TId, TJalneLixEntity,
        TExternalEntity>
        where TExternalEntity : class, IObjectBase<TId> where TJalneLixEntity : class, IObjectBase
    {
        public SyncService(ISyncEntityConvertService<TId, TJalneLixEntity, TExternalEntity> syncEntityConvertService, ISyncEntityService<System.Guid, TJalneLixEntity> jalneLixEntityService, ISyncEntityService<TId, TExternalEntity> externalEntityService, ISyncHeaderService<TId> syncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, syncHeaderService)
        {
        }
    }
}
