/*
 * Wraps an inner relation service so that each change is followed by a notice to a relation
 * message service, while reads pass straight through. Save, Delete and Move call the inner service
 * first and notify only after it returns, so a throwing inner call sends no notice. A move is
 * reported as a delete on the source followed by a save on the destination. The empty partial
 * class adds both interfaces to RelationService.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Spring.Context;
using Spring.Objects.Factory.Support;

namespace PELDEBEX.ServerCluster.Relation
{
    public partial class RelationService : IRelationService, Object.IService
    {
    }

    public class RelationServiceProxy : IRelationService, Object.IService
    {
        private readonly IRelationService relationService;
        private readonly IRelationMessageService relationMessageService;

        public RelationServiceProxy(IRelationService relationService, IRelationMessageService relationMessageService)
        {
            this.relationService = relationService;
            this.relationMessageService = relationMessageService;
        }

        /// <summary>
        /// Does nothing, since the proxy holds only its two injected services.
        /// </summary>
        public void Initialize()
        {
        }

        public void Delete(Object.Entity entity, ItemType itemType, IList<Guid> itemIds)
        {
            relationService.Delete(entity, itemType, itemIds);
            relationMessageService.OnDeleted(entity, itemType, itemIds);
        }

        public IDictionary<ItemType, HashSet<Guid>> GetAllRelatedIds(IList<Object.Entity> entities)
        {
            return relationService.GetAllRelatedIds(entities);
        }

        public void Save(Object.Entity entity, ItemType itemType, IList<Guid> itemIds)
        {
            relationService.Save(entity, itemType, itemIds);
            relationMessageService.OnSaved(entity, itemType, itemIds);
        }

        /// <summary>
        /// Both entities receive the same item ids, the source as deleted and then the destination
        /// as saved.
        /// </summary>
        public void Move(Object.Entity srcEntity, Object.Entity destEntity, ItemType itemType, IList<Guid> itemIds)
        {
            relationService.Move(srcEntity, destEntity, itemType, itemIds);
            relationMessageService.OnDeleted(srcEntity, itemType, itemIds);
            relationMessageService.OnSaved(destEntity, itemType, itemIds);
        }
    }
}
