using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>
    /// The desktop client's access to the server's item relations. ServerProvider.Server.ItemRelationDB.
    /// </summary>
    public interface IItemRelationDB
    {
        bool Contains(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId, ItemDirection direction);

        void Insert(ItemRelation relation);

        void Delete(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId);

        void Delete(System.Collections.Generic.IList<ItemRelation> relations);

        /// <summary>Moves the relation's item from the entity moveFrom to the relation's left entity.</summary>
        void Move(ItemRelation relation, PELDEBEX.ServerCluster.Object.Entity moveFrom);

        /// <summary>The user's relations of an item type linked to the entity.</summary>
        System.Collections.Generic.IList<ItemRelation> ListAll(Guid userId, ItemType itemType, Guid entityId);

        /// <summary>The relations of an item type linked to the entity that others share with the user.</summary>
        System.Collections.Generic.IList<ItemRelation> ListAllShared(Guid userId, ItemType itemType, Guid entityId);
    }
}
