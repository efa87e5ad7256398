/*
 * Pairs an EntityRelation with an EntityRelationMessageType so both travel together through data
 * contract serialization. The one constructor requires both values.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Property
{
    /// <summary>
    /// Entity Relation information about a message triggered by the server
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityRelationClientRecord
    {
        private EntityRelation                m_Relation;
        private EntityRelationMessageType m_MessageType;

        [DataMember]
        public EntityRelation Relation
        {
            get { return m_Relation; }
            set { m_Relation = value; }
        }

        [DataMember]
        public EntityRelationMessageType MessageType
        {
            get { return m_MessageType; }
            set { m_MessageType = value; }
        }

        /// <summary>
        /// Keeps the given relation reference as it is and does not check it for null.
        /// </summary>
        public EntityRelationClientRecord(EntityRelationMessageType messageType, EntityRelation er)
        {
            MessageType = messageType;
            Relation = er;
        }
    }
}
