/*
 * Abstract base for converting between JalneLix and external entity types; adds no members to
 * SyncEngineConvertService.
 */
namespace PELDEBEX.ServerCluster.Sync.Import
{
    public abstract class DefaultSyncEngineConvertService<TJalneLixEntity, TExternalEntity> : SyncEngineConvertService<TJalneLixEntity, TExternalEntity>
        where TJalneLixEntity : class
        where TExternalEntity : class
    {
        protected DefaultSyncEngineConvertService()
        {
        }
    }
}
