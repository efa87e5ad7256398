using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// The typed object service of one entity type.
    /// </summary>
    public interface IEntityService<TEntity> : IObjectService<TEntity> where TEntity : IEntityBase
    {
    }
}
