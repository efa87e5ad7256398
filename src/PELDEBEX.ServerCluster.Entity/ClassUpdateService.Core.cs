/*
 * Broadcasts entity change notifications to a message queue so that every user connected to an
 * entity learns of saves, updates, deletions and refreshes. A concrete subclass supplies the
 * message category and the related entities for a refresh. The public OnSaved, OnUpdated and
 * RefreshEntity overloads that take only the entity first compute recipients with
 * LoadRelateUserIds, then pass through the protected SendMessage overloads. Those overloads wrap
 * the payload in MessageEventArgs and send it to the queue named in app settings.
 */
using System;
using System.Configuration;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// TEntityMessage needs a parameterless constructor because SendMessage builds it with new and
    /// then sets ListView and MessageType.
    /// </summary>
    public abstract class EntityMessageService<TEntity, TEntityListView, TEntityMessage> :
        IEntityMessageService<TEntity, TEntityListView>
        where TEntity : EntityBase
        where TEntityListView : EntityListView
        where TEntityMessage : BaseMessage<TEntityListView>, new()
    {
        private readonly IPermissionService _permissionService;
        private readonly IPrincipalSharingMapDao _principalSharingMapDao;

        /// <summary>
        /// Names the category of this subclass's list-view messages, and is used both as the event
        /// type and inside the queue label.
        /// </summary>
        protected abstract MessageType MessageType { get; }

        protected string MessageServerMsmqName
        {
            // The queue name is read from app settings on every access, with the key taken from
            // the string table.
            get { return ConfigurationManager.AppSettings[StringResources.StringTable.BNxjuTCve(430)]; }
        }

        protected EntityMessageService(IPermissionService permissionService,
            IPrincipalSharingMapDao principalSharingMapDao)
        {
            _permissionService = permissionService;
            _principalSharingMapDao = principalSharingMapDao;
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual void OnSaved(TEntityListView entityListView)
        {
            // Recipients are loaded inside the read-only transaction, then the overload with
            // explicit recipients does the sending.
            var toUserIds = LoadRelateUserIds(entityListView.Id, entityListView.OwnerId);
            OnSaved(entityListView, toUserIds);
        }

        public virtual void OnSaved(TEntityListView entityListView, IList<Guid> toUserIds)
        {
            SendSavedMessage(entityListView, toUserIds);
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual void OnUpdated(TEntityListView entityListView)
        {
            var toUserIds = LoadRelateUserIds(entityListView.Id, entityListView.OwnerId);
            OnUpdated(entityListView, toUserIds);
        }

        public virtual void OnUpdated(TEntityListView entityListView, IList<Guid> toUserIds)
        {
            SendUpdatedMessage(entityListView, toUserIds);
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual void OnDeleted(TEntityListView entityListView, IList<Guid> toUserIds)
        {
            SendDeletedMessage(entityListView, toUserIds);
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual IList<Guid> LoadRelateUserIds(Guid entityId, Guid ownerId)
        {
            // Recipients are the union of all admin users, users the entity is shared with, and
            // its owner; the set drops repeats, so admins {A,B}, shares {B,C} and owner A give
            // {A,B,C}.
            var idSet = new HashSet<Guid>();
            foreach (var id in _permissionService.LoadAllAdminUserIds())
                idSet.Add(id);

            foreach (
                var userId in
                _principalSharingMapDao.GetQuery()
                    .Where(
                        map =>
                        map.EntityId == entityId && map.EntityType == typeof (TEntity).Name)
                    .Select(map => map.UserId)
                    .ToList()
                )
                idSet.Add(userId);

            idSet.Add(ownerId);

            return idSet.ToList();
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual void RefreshEntity(TEntity entity)
        {
            // Recipients and related entities are computed from the entity, and its ModifiedOn
            // goes into the refresh message.
            var toUserIds = LoadRelateUserIds(entity.Id, entity.OwnerId);
            var relatedEntities = GetRelatedEntities(entity);

            SendMessage(relatedEntities, entity.ModifiedOn, toUserIds);
        }

        public virtual void RefreshEntity(IList<Object.Entity> entities, TEntity entity, IList<Guid> toUserIds)
        {
            // The entity supplies only the timestamp; a null entity sends DateTime.MinValue and
            // the given list is sent unchanged.
            SendMessage(entities, (entity != null ? entity.ModifiedOn : DateTime.MinValue), toUserIds);
        }

        protected abstract IList<Object.Entity> GetRelatedEntities(TEntity entity);

        protected void SendSavedMessage(TEntityListView entityListView, IList<Guid> toUserIds)
        {
            SendMessage(entityListView, toUserIds, EntityMessageType.Saved);
        }

        protected void SendUpdatedMessage(TEntityListView entityListView, IList<Guid> toUserIds)
        {
            SendMessage(entityListView, toUserIds, EntityMessageType.Updated);
        }

        protected void SendDeletedMessage(TEntityListView entityListView, IList<Guid> toUserIds)
        {
            SendMessage(entityListView, toUserIds, EntityMessageType.Deleted);
        }

        protected void SendMessage(IList<Object.Entity> relatedEntities, DateTime itemModifiedOn, IList<Guid> toUserIds)
        {
            // The sender's id is read from the call context header and put in the message so
            // receivers can tell who caused the refresh.
            var currentUserId = ContextHeader.GetHeader<Guid>("UserId");
            var refreshEntityMessage = new RefreshEntityMessage(relatedEntities, itemModifiedOn, currentUserId);

            var label = string.Format(StringResources.StringTable.BNxjuTCve(472), MessageType.RefreshEntity);
            // Refreshes always use the RefreshEntity category, whatever this subclass's
            // MessageType is.
            var messageArgs = new MessageEventArgs(MessageType.RefreshEntity, refreshEntityMessage)
            {
                ToUserIds = toUserIds
            };

            ProcessMessage.SendMessage(MessageServerMsmqName, label, messageArgs);
        }

        protected void SendMessage(TEntityListView entityListView, IList<Guid> toUserIds,
            EntityMessageType entityMessageType)
        {
            // The list view and the saved, updated or deleted kind travel together in one message
            // of the subclass's type.
            var entityMessage = new TEntityMessage
            {
                ListView = entityListView,
                MessageType = entityMessageType
            };

            // The label combines the subclass category with the change kind through a format
            // string from the string table.
            var label = string.Format(StringResources.StringTable.BNxjuTCve(546), MessageType, entityMessageType);
            var messageArgs = new MessageEventArgs(MessageType, entityMessage)
            {
                ToUserIds = toUserIds
            };

            ProcessMessage.SendMessage(MessageServerMsmqName, label, messageArgs);
        }
    }
}
