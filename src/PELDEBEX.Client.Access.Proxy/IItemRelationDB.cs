using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>
    /// The desktop client's access to the server's item relations. Its implementation is the client's server access
    /// layer (ServerProvider and its proxies), which is not part of the first commit.
    /// </summary>
    public interface IItemRelationDB
    {
        bool Contains(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId, ItemDirection direction);

        void Insert(ItemRelation relation);

        /// <summary>Moves the relation's item from the entity moveFrom to the relation's left entity.</summary>
        void Move(ItemRelation relation, PELDEBEX.ServerCluster.Object.Entity moveFrom);
    }
}
