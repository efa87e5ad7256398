using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Reads and writes the outside system's entities for one account (implemented by
    /// <see cref="DefaultSyncExternalEntityService{TExternalId,TExternalHeader,TExternalEntity}"/>).
    /// </summary>
    public interface ISyncExternalEntityService<TExternalId, TExternalHeader, TExternalEntity>
    {
        Task<TExternalEntity> Get(AccountBase account, TExternalId id);
        Task<TExternalEntity> Save(AccountBase account, TExternalEntity entity);
        Task<TExternalEntity> Update(AccountBase account, TExternalEntity entity);
        Task Delete(AccountBase account, TExternalId id);
        TExternalId GetId(TExternalEntity entity);
        TExternalHeader GetEntityHeader(AccountBase account, TExternalEntity entity, bool isDeleteOperation);
    }

    /// <summary>
    /// Reads and writes the platform's entities for one account (implemented by
    /// <see cref="DefaultSyncJalneLixEntityService{TJalneLixId,TJalneLixHeader,TJalneLixEntity}"/>).
    /// </summary>
    public interface ISyncJalneLixEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity>
    {
        Task<TJalneLixEntity> Get(AccountBase account, TJalneLixId id);
        Task<TJalneLixEntity> Save(AccountBase account, TJalneLixEntity entity);
        Task<TJalneLixEntity> Update(AccountBase account, TJalneLixEntity entity);
        Task Delete(AccountBase account, TJalneLixId id);
        TJalneLixId GetId(TJalneLixEntity entity);
        TJalneLixHeader GetEntityHeader(AccountBase account, TJalneLixEntity entity, bool isDeleteOperation);
    }

    /// <summary>
    /// The entity state service of the default engine (implemented by DefaultSyncEngineEntityStateService).
    /// </summary>
    public interface IDefaultSyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, in TSyncInfo>
        : ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo>
    {
    }
}
