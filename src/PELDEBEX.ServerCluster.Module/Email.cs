/*
 * A serializable email record built on EntityBase. It adds a message id, subject, send time, size,
 * attachment flag and index update method as data-contract members, and gives them value equality.
 * Equals first defers to the base comparison and then compares each property declared here.
 * GetHashCode starts from the base hash and folds in the same six properties, so emails that
 * compare equal also hash alike as long as the base class keeps that pairing. The ==/!= overloads
 * settle reference identity and nulls first, then call Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module 
{
    [Serializable]
	[DataContract]
    public class Email : EntityBase, IEquatable<Email> 
    {
        #region members

        private string m_messageId;
        private string m_subject;
        private DateTime m_sentOn;
        private long m_size;
        private bool m_hasAttachment;
        private DBIndexUpdateMethod m_indexUpdate;
        #endregion

        #region constructors

        public Email()
        {
        }
        #endregion

        #region my properties
        [DataMember]
        public string MessageId
        {
            get { return m_messageId; }
            set { m_messageId = value; }
        }
        [DataMember]
        public string Subject
        {
            get { return m_subject; }
            set { m_subject = value; }
        }
        [DataMember]
        public DateTime SentOn
        {
            get { return m_sentOn; }
            set { m_sentOn = value; }
        }
        [DataMember]
        public long Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
        [DataMember]
        public bool HasAttachment
        {
            get { return m_hasAttachment; }
            set { m_hasAttachment = value; }
        }
        [DataMember]
        public DBIndexUpdateMethod IndexUpdate
        {
            get { return m_indexUpdate; }
            set { m_indexUpdate = value; }
        }
        #endregion

        #region generated equality
        public bool Equals(Email other) 
        {
            // The base comparison runs first, and this class's fields are compared only if it
            // passes. So other is dereferenced only after base.Equals has accepted it.
            if (!base.Equals(other)) {
                return false;
            }
            // Strings compare by value. DateTime == compares ticks alone, so a Utc and a Local
            // SentOn with the same ticks count as equal.
            return 
                MessageId == other.MessageId &&
                Subject == other.Subject &&
                SentOn == other.SentOn &&
                Size == other.Size &&
                HasAttachment == other.HasAttachment &&
                IndexUpdate == other.IndexUpdate;
        }

        public override bool Equals(object obj) 
        {
            // Comparing an instance with itself returns true here without comparing any fields.
            if (ReferenceEquals(obj, this)) {
                return true;
            }
            if (obj is null) {
                return false;
            }
            // The runtime types must match exactly, so an Email never equals an EmailHistory, even
            // when every shared field agrees.
            if (obj.GetType() != GetType()) {
                return false;
            }
            return Equals((Email) obj);
        }

        /// <summary>
        /// Two null references are equal because ReferenceEquals(null, null) is true. Exactly one
        /// null gives false, so Equals never sees a null receiver.
        /// </summary>
        public static bool operator ==(Email obj1, Email obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Email obj1, Email obj2) 
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// These mixed overloads end in Equals(object), so its exact-type check decides the result
        /// when the other operand is not an Email.
        /// </summary>
        public static bool operator ==(Email obj1, object obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Email obj1, object obj2) 
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Email obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            // The arguments are swapped so the known non-null Email is the receiver of Equals.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Email obj2) 
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Each step multiplies the running hash by 397 and XORs in the next field, so field order
        /// matters. For example, a running hash of 1 with a field hash of 5 gives 397 ^ 5 = 392.
        /// The unchecked block lets the multiplication wrap instead of throwing on overflow.
        /// </summary>
        public override int GetHashCode() 
        {
            unchecked {
                var hash = base.GetHashCode();
                // The strings go through the EquatableUtils helper, while the value-typed fields
                // below use their own GetHashCode.
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(MessageId);
                hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Subject);
                hash = (hash * 397) ^ SentOn.GetHashCode();
                hash = (hash * 397) ^ Size.GetHashCode();
                hash = (hash * 397) ^ HasAttachment.GetHashCode();
                hash = (hash * 397) ^ IndexUpdate.GetHashCode();
                return hash;
            }
        }
        #endregion
    }
}
