namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Reads and writes the outside system's entities for one account (implemented by
    /// <see cref="DefaultSyncExternalEntityService{TExternalId,TExternalHeader,TExternalEntity}"/>).
    /// </summary>
    public interface ISyncExternalEntityService<TExternalId, TExternalHeader, TExternalEntity>
        : ICommonEntityService<TExternalId, TExternalHeader, TExternalEntity>
    {
    }

    /// <summary>
    /// Reads and writes the platform's entities for one account (implemented by
    /// <see cref="DefaultSyncJalneLixEntityService{TJalneLixId,TJalneLixHeader,TJalneLixEntity}"/>).
    /// </summary>
    public interface ISyncJalneLixEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity>
        : ICommonEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity>
    {
    }

    /// <summary>
    /// The entity state service of the default engine (implemented by DefaultSyncEngineEntityStateService).
    /// </summary>
    public interface IDefaultSyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, in TSyncInfo>
        : ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
    {
    }
}
