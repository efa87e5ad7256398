/*
 * Gives PropertyRelation all its data access by inheriting ObjectDao<PropertyRelation> under
 * IPropertyRelationDao.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Relation
{
    public class PropertyRelationDao : ObjectDao<PropertyRelation>, IPropertyRelationDao
    {
    }
}
