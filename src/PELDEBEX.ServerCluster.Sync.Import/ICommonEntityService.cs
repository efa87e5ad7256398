/*
 * Account-scoped create, read, update and delete contract over one entity type: get and delete by
 * id, save and update whole entities, read an entity's id, and build a header view that knows
 * whether it is for a delete.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// TEntityHeader is covariant because it only appears as a return type, so a service yielding a
    /// derived header type can stand in where a base header type is expected.
    /// </summary>
    public interface ICommonEntityService<TId, out TEntityHeader, TEntity>
    {
        Task<TEntity> Get(AccountBase account, TId id);
        Task<TEntity> Save(AccountBase account, TEntity entity);
        Task<TEntity> Update(AccountBase account, TEntity entity);
        Task Delete(AccountBase account, TId id);
        TId GetId(TEntity entity);
        TEntityHeader GetEntityHeader(AccountBase account, TEntity entity, bool isDeleteOperation);
    }
}
