/*
 * Carries a message of a given RelationMessageType with one entity, an item type, the ids of the
 * items involved and a user id, all serialized as data-contract members. It defines no equality of
 * its own, so instances compare by reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    [DataContract]
    [Serializable]
    public class RelationMessage
    {
        /// <summary>
        /// Written as Object.Entity, which resolves through the enclosing PELDEBEX.ServerCluster
        /// namespace to the Entity type in its Object namespace.
        /// </summary>
        private Object.Entity _entity;
        private ItemType _itemType;
        private IList<Guid> _itemIds;
        private RelationMessageType _messageType;
        private Guid _userId;

        /// <summary>
        /// All members keep their defaults, and ItemIds stays null until it is set.
        /// </summary>
        public RelationMessage()
        {

        }

        /// <summary>
        /// ItemIds keeps the reference to the list passed in, so later changes to that list show
        /// through the message. No argument is checked for null.
        /// </summary>
        public RelationMessage(RelationMessageType messageType, Object.Entity entity, ItemType itemType, IList<Guid> itemIds, Guid userId)
        {
            MessageType = messageType;
            Entity = entity;
            ItemType = itemType;
            ItemIds = itemIds;
            UserId = userId;
        }

        [DataMember]
        public Object.Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        [DataMember]
        public ItemType ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        [DataMember]
        public IList<Guid> ItemIds
        {
            get { return _itemIds; }
            set { _itemIds = value; }
        }

        [DataMember]
        public RelationMessageType MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        [DataMember]
        public Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
