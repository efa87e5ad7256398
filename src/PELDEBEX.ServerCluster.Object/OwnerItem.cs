/*
 * Pairs an item type with an owner Guid, both fixed at construction, and instances compare by
 * reference.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;

    public class OwnerItem : IOwnerItem
    {
        public OwnerItem(ItemType itemType, Guid ownerId)
        {
            ItemType = itemType;
            OwnerId = ownerId;
        }
        
        public ItemType ItemType { get; }
        
        public Guid OwnerId { get;}
    }
}
