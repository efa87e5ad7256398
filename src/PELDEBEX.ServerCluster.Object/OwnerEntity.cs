/*
 * Pairs an entity type with an owner Guid, both fixed at construction; with no equality override,
 * instances compare by reference.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;

    public class OwnerEntity : IOwnerEntity
    {
        public OwnerEntity(EntityType entityType, Guid ownerId)
        {
            EntityType = entityType;
            OwnerId = ownerId;
        }
        
        public EntityType EntityType { get; }
        
        public Guid OwnerId { get;}
    }
}
