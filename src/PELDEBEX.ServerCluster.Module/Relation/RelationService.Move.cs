/*
 * Moves items between two entities in one repeatable-read transaction, deleting the items'
 * relations from the source and then saving them for the destination.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Relation
{
    public partial class RelationService : IRelationService, IService
    {
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Move(Object.Entity srcEntity, Object.Entity destEntity, ItemType itemType, IList<Guid> itemIds)
        {
            // Both calls share the transaction, so an exception thrown by Save also undoes this
            // Delete.
            Delete(srcEntity, itemType, itemIds);
            Save(destEntity, itemType, itemIds);
        }
    }
}
