/*
 * History record for an SMSToCompany row that adds the id of the record it was taken from and the
 * access operation that produced it. Equality compares every inherited field plus these two. The
 * operator overloads route all comparisons to Equals, so == and Equals agree.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class SMSToCompanyHistory : SMSToCompany, IHistoryBase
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
        public bool Equals(SMSToCompanyHistory other)
        {
            // The cast selects the SMSToCompany overload, so the inherited fields are checked
            // first and the history fields are compared only if those match.
            if (!base.Equals((SMSToCompany)other)) return false;
            return (OriginalId == other.OriginalId
                && Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // An exact type match is required, so a plain SMSToCompany never equals a history
            // record through this method.
            if (obj.GetType() != GetType()) return false;
            SMSToCompanyHistory o = obj as SMSToCompanyHistory;
            return this.Equals(o);
        }

        public static bool operator ==(SMSToCompanyHistory obj1, SMSToCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToCompanyHistory obj1, SMSToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SMSToCompanyHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToCompanyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With the history object on the right, its Equals(object) is called, and that method's
        /// type check makes a mixed comparison false unless both sides are the same type.
        /// </summary>
        public static bool operator ==(object obj1, SMSToCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixes with multiply-then-XOR by 397 as ((base * 397) ^ OriginalId) * 397 ^ Operation,
        /// because * binds tighter than ^; overflow wraps under the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397)
                ^ OriginalId.GetHashCode()) * 397
                ^ Operation.GetHashCode();
        }
        #endregion
    }
}
