/*
 * Exposes EntityRelationHistory records through IEntityRelationHistoryService. The constructor
 * passes the injected history DAO to ObjectHistoryService, and that base class supplies every
 * behavior.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    public class EntityRelationHistoryService : ObjectHistoryService<EntityRelationHistory>, IEntityRelationHistoryService
    {
        public EntityRelationHistoryService(IEntityRelationHistoryDao entityRelationHistoryDao) : base(entityRelationHistoryDao)
        {
        }
    }
}
