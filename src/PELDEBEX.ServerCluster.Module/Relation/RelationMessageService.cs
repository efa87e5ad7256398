/*
 * Pushes relation change notices for an entity's items to every user id the permission service
 * returns. OnDeleted and OnSaved follow the same steps. Each folds two child item types into their
 * parent type and reads the caller's user id from the context header. It then wraps these in a
 * RelationMessage and sends it under the configured app key, with a subscription key built from
 * the entity and the item type.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// 主数据消息推送服务
    /// </summary>
    public class RelationMessageService : IRelationMessageService
    {
        #region 私有变量

        private readonly MessageType m_messageType = MessageType.Relation;
        private readonly IPermissionService m_permissionService;
        private readonly string m_appKey;

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="permissionService"></param>
        public RelationMessageService(IPermissionService permissionService)
        {

            m_permissionService = permissionService;
            // Read once at construction, so every send uses the same key, which is null if the
            // AppKey setting is missing.
            m_appKey = ConfigurationManager.AppSettings["AppKey"];
        }
        [Transaction(ReadOnly = true)]
        public void OnDeleted(Object.Entity entity, ItemType itemType, IList<Guid> itemIds)
        {
            // InventoryProductRelation changes are reported as Inventory and ProductPackageDetail
            // changes as ProductPackage, so both the message and the key name the parent type.
            if (itemType == ItemType.InventoryProductRelation)
            {
                itemType = ItemType.Inventory;
            }
            if (itemType == ItemType.ProductPackageDetail)
            {
                itemType = ItemType.ProductPackage;
            }
            var userIds = m_permissionService.LoadAllUserIds();
            var userId = ContextHeader.GetHeader<Guid>("UserId");
            var message = new RelationMessage(RelationMessageType.Deleted, entity, itemType, itemIds, userId);
            // For example, a deleted Inventory item on an entity with id X gives
            // "Relation_<EntityType>_X_Inventory".
            var subKey = string.Format("{0}_{1}_", m_messageType, entity.EntityType) + string.Format("{0}_{1}", entity.Id, itemType);
            var args = new Message.Delegate.MessageEventArgs(m_messageType, message) { ToUserIds = userIds };
            Message.Delegate.ProcessMessage.SendMessage(m_appKey, subKey, args);
        }
        public void OnSaved(Object.Entity entity, ItemType itemType, IList<Guid> itemIds)
        {
            if (itemType == ItemType.InventoryProductRelation)
            {
                itemType = ItemType.Inventory;
            }
            if (itemType == ItemType.ProductPackageDetail)
            {
                itemType = ItemType.ProductPackage;
            }
            var userIds = m_permissionService.LoadAllUserIds();
            var userId = ContextHeader.GetHeader<Guid>("UserId");
            var message = new RelationMessage(RelationMessageType.Saved, entity, itemType, itemIds, userId);
            // Here "Saved" comes straight before the id with no separator, as in
            // "Relation_<EntityType>_SavedX_Inventory", so the saved and deleted keys for the same
            // item differ.
            var subKey = string.Format("{0}_{1}_Saved", m_messageType, entity.EntityType) + string.Format("{0}_{1}", entity.Id, itemType);
            var args = new Message.Delegate.MessageEventArgs(m_messageType, message) { ToUserIds = userIds };
            Message.Delegate.ProcessMessage.SendMessage(m_appKey, subKey, args);
        }
    }

}
