/*
 * Gives EntityRelation all its data access by inheriting ObjectDao<EntityRelation> under
 * IEntityRelationDao.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Relation
{
    public class EntityRelationDao : ObjectDao<EntityRelation>, IEntityRelationDao
    {
    }
}
