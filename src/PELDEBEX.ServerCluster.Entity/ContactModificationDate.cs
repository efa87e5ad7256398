/*
 * Holds the last modification time of one contact. The Field attributes sit on the private fields,
 * so the Id and ModifiedOn columns map directly to the contact id and the timestamp.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [Item]
    public class ContactModificationDate
    {
        /// <summary>
        /// The contact's id serves as this record's primary key, so each contact has at most one
        /// modification date record.
        /// </summary>
        [Field("Id", IsPrimary = true, IsIdentity = true)]        
        private Guid m_contactId;

        [Field("ModifiedOn")]
        private DateTime m_lastModifiedTime;

        public Guid ContactId
        {
            get
            {
                return m_contactId;                
            }

            set
            {
                m_contactId = value;
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                return m_lastModifiedTime;
            }

            set
            {
                m_lastModifiedTime = value;
            }
        }
    }
}
