/*
 * History record for an SMSToContact link that adds the id of the record it copies and the
 * AccessOperation that produced it. Equality covers the whole inherited link plus these two
 * fields. Each == and != overload falls through to Equals once the reference and null checks are
 * done.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class SMSToContactHistory : SMSToContact, IHistoryBase
    {
        Guid originalID;
        AccessOperation operation;

        /// <summary>
        /// Unlike the inherited SMSId and ContactId, this property and Operation carry DataMember
        /// but no Field attribute.
        /// </summary>
        [DataMember]
        public Guid OriginalId
        {
            get { return originalID; }
            set { originalID = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        #region object
        public bool Equals(SMSToContactHistory other)
        {
            // The parent's typed Equals checks SMSId, ContactId and the ObjectBase part before the
            // history fields are compared.
            if (!base.Equals((SMSToContact)other)) return false;
            return (OriginalId == other.OriginalId
                && Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // A parent SMSToContact holding the same values fails this check, because the runtime
            // types differ.
            if (obj.GetType() != GetType()) return false;
            SMSToContactHistory o = obj as SMSToContactHistory;
            return this.Equals(o);
        }

        public static bool operator ==(SMSToContactHistory obj1, SMSToContactHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToContactHistory obj1, SMSToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SMSToContactHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToContactHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// obj1 is typed as object, so obj2.Equals(obj1) binds to Equals(object) and applies the
        /// exact-type check.
        /// </summary>
        public static bool operator ==(object obj1, SMSToContactHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Folds the parent's hash, which already covers both ids, with OriginalId and
            // Operation: ((parent * 397) ^ OriginalId) * 397 ^ Operation.
            return ((base.GetHashCode() * 397)
                ^ OriginalId.GetHashCode()) * 397
                ^ Operation.GetHashCode();
        }
        #endregion
    }
}
