/*
 * History record for a UserSMSNumber assignment that adds the OriginalId of the record it was
 * taken from and the AccessOperation that produced it. Equal records agree on the four inherited
 * fields, the ObjectBase part and both history fields. The operators route to Equals after the
 * reference and null checks.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class UserSMSNumberHistory : UserSMSNumber, IHistoryBase
    {
        Guid originalID;
        AccessOperation operation;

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
        public bool Equals(UserSMSNumberHistory other)
        {
            // Passes the user id, the number and both default flags to UserSMSNumber.Equals before
            // the history fields are compared.
            if (!base.Equals((UserSMSNumber)other)) return false;
            return (OriginalId == other.OriginalId
                && Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // A comparison against the parent type returns false here, even when all shared values
            // match.
            if (obj.GetType() != GetType()) return false;
            UserSMSNumberHistory o = obj as UserSMSNumberHistory;
            return this.Equals(o);
        }

        public static bool operator ==(UserSMSNumberHistory obj1, UserSMSNumberHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(UserSMSNumberHistory obj1, UserSMSNumberHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(UserSMSNumberHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            // obj2 is typed as object, so this call binds to Equals(object) and its exact-type
            // check rather than to the typed overload.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(UserSMSNumberHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, UserSMSNumberHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, UserSMSNumberHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Extends the parent's five-input hash with OriginalId and then Operation, each after
            // a multiply by 397; overflow wraps under the default unchecked context.
            return ((base.GetHashCode() * 397)
                ^ OriginalId.GetHashCode()) * 397
                ^ Operation.GetHashCode();
        }
        #endregion
    }
}
