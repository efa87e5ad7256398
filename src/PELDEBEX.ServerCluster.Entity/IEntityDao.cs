using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Data access of any entity type.
    /// </summary>
    public interface IEntityDao : IObjectDao
    {
    }

    /// <summary>
    /// Typed data access of one entity type, as EntityDao&lt;T&gt; gives it.
    /// </summary>
    public interface IEntityDao<T> : IObjectDao<T>, IEntityDao where T : IEntityBase
    {
    }
}
