/*
 * Lists relation ids for a left entity, a right entity type and a relation type by forwarding all
 * four values unchanged to EntityRelationDB.ListAllIds.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class EntityRelationService : IEntityRelationService
    {
        public IList<Guid> LoadAllRelationIds(EntityType leftEntityType, Guid leftEntityId, EntityType rightEntityType,
            EntityRelationType entityRelationType)
        {
            return EntityRelationDB.ListAllIds(leftEntityType, leftEntityId, rightEntityType, entityRelationType);
        }
    }
}
