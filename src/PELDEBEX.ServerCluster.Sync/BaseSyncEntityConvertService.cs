using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// This base class converts entities in both directions between this system and the outside
    /// system. Subclasses supply both conversions.
    /// </summary>
    public abstract class BaseSyncEntityConvertService<TJalneLixId, TExternalId, TJalneLixEntity, TExternalEntity> : IBaseSyncEntityConvertService<TJalneLixId, TExternalId, TJalneLixEntity, TExternalEntity>
        where TJalneLixEntity : class, IObjectBase<TJalneLixId>
        where TExternalEntity : class, IObjectBase<TExternalId>
    {
        /// <summary>
        /// Does nothing by default. Subclasses override it when they need the config before
        /// converting.
        /// </summary>
        public virtual void Initialize(SyncConfig syncConfig) { }

        /// <summary>
        /// When no JalneLix entity is passed, the argument is null and the implementation decides
        /// whether to create a new one.
        /// </summary>
        public abstract TJalneLixEntity ConvertExternalToJalneLix(SyncConfig syncConfig, TExternalEntity externalEntity, TJalneLixEntity jalneLixEntity = null);

        public abstract TExternalEntity ConvertJalneLixToExternal(SyncConfig syncConfig, TJalneLixEntity jalneLixEntity, TExternalEntity externalEntity = null);
       
    }
}
