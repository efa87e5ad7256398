/*
 * Abstract class that fixes the base conversion service's first id type to Guid and adds no
 * members, so concrete converters derive from it.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    public abstract class SyncEntityConvertService<TId, TJalneLixEntity, TExternalEntity> : BaseSyncEntityConvertService<Guid, TId,
        TJalneLixEntity, TExternalEntity>,
        ISyncEntityConvertService<TId, TJalneLixEntity, TExternalEntity>
        where TExternalEntity : class, IObjectBase<TId> where TJalneLixEntity : class, IObjectBase
    {
        protected SyncEntityConvertService() : base()
        {
        }
    }
}
