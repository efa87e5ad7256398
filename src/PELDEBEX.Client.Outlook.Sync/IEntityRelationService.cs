/*
 * Declares a query for relation Guids between one left entity, given by type and id, and a right
 * entity type under a given relation type.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IEntityRelationService
    {
        IList<Guid> LoadAllRelationIds(EntityType leftEntityType, Guid leftEntityId, EntityType rightEntityType, EntityRelationType entityRelationType);
    }
}
