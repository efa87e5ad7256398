/*
 * An email record extended for history entries: it inherits every Email field and adds the id it
 * refers back to and the access operation performed, and it implements IHistoryBase. Equality and
 * hashing chain to Email, so an entry equals another only when all inherited email data and both
 * added fields agree. The overrides here replace Email's Equals(object) and GetHashCode, which
 * take effect whenever an EmailHistory is compared through those virtual members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module 
{
    [Serializable]
	[DataContract]
    public class EmailHistory : Email, IHistoryBase 
    {
        #region members

        private Guid m_originalId;
        private AccessOperation m_operation;
        #endregion

        #region constructors

        public EmailHistory()
        {
        }
        #endregion

        #region my properties
        [DataMember]
        public Guid OriginalId
        {
            get { return m_originalId; }
            set { m_originalId = value; }
        }
        [DataMember]
        public AccessOperation Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }
        #endregion

        #region generated equality
        public bool Equals(EmailHistory other) 
        {
            // This resolves to Email.Equals(Email), which compares the base entity data and all
            // six email fields before the two history fields are checked.
            if (!base.Equals(other)) {
                return false;
            }
            return 
                OriginalId == other.OriginalId &&
                Operation == other.Operation;
        }

        /// <summary>
        /// It overrides Email's version, so a call to Equals(object) on an EmailHistory held as
        /// Email still compares OriginalId and Operation.
        /// </summary>
        public override bool Equals(object obj) 
        {
            if (ReferenceEquals(obj, this)) {
                return true;
            }
            if (obj is null) {
                return false;
            }
            // The exact type match guarantees that the cast below succeeds.
            if (obj.GetType() != GetType()) {
                return false;
            }
            return Equals((EmailHistory) obj);
        }

        /// <summary>
        /// Identity and null cases are settled here, so the typed Equals always gets two non-null
        /// history entries.
        /// </summary>
        public static bool operator ==(EmailHistory obj1, EmailHistory obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailHistory obj1, EmailHistory obj2) 
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(EmailHistory obj1, object obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailHistory obj1, object obj2) 
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, EmailHistory obj2) 
        {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }
            if (obj1 is null || obj2 is null) {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, EmailHistory obj2) 
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode() 
        {
            unchecked {
                // The hash starts from Email.GetHashCode, which already covers the base and the
                // email fields. It then applies the same multiply-by-397 and XOR step for the two
                // history fields.
                var hash = base.GetHashCode();
                hash = (hash * 397) ^ OriginalId.GetHashCode();
                hash = (hash * 397) ^ Operation.GetHashCode();
                return hash;
            }
        }
        #endregion
    }
}
