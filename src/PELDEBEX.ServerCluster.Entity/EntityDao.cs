/*
 * Adds nothing to ObjectDao; it only limits T to classes implementing IEntityBase.
 */
using NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public class EntityDao<T> : ObjectDao<T>, IEntityDao<T> where T : class, IEntityBase
    {
    }
}
