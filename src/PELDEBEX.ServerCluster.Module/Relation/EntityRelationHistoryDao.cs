/*
 * Gives EntityRelationHistory its storage by inheriting ObjectHistoryDao<EntityRelationHistory>
 * under IEntityRelationHistoryDao, with no added members.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Relation
{
    public class EntityRelationHistoryDao : ObjectHistoryDao<EntityRelationHistory>, IEntityRelationHistoryDao
    {
    }
}
