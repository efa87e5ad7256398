/*
 * Records a company roster member together with an OriginalId and an AccessOperation. Equality
 * requires the inherited company-member comparison to pass and both extra fields to match. The
 * operators and the hash code follow the same rule.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class RosterCompanyMemberHistory : RosterCompanyMember, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }
        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(RosterCompanyMemberHistory other)
        {
            // The inherited check runs first, so the company data must match before OriginalId and
            // Operation are looked at.
            if (!base.Equals(other)) return false;

            return OriginalId == other.OriginalId
                   && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Requires the same runtime type, so a plain RosterCompanyMember with identical data
            // is not equal.
            if (obj.GetType() != GetType()) return false;

            var o = (RosterCompanyMemberHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(RosterCompanyMemberHistory obj1, RosterCompanyMemberHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The object casts make these null tests compare references instead of re-entering
            // this operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterCompanyMemberHistory obj1, RosterCompanyMemberHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RosterCompanyMemberHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterCompanyMemberHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RosterCompanyMemberHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            // With the history object on the right, its Equals(object) is called on obj1.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RosterCompanyMemberHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplications by 397 wrap. For example, a base hash of 0 leaves
            // just OriginalId's hash, which is then multiplied by 397 and XORed with Operation's
            // hash.
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = hashCode * 397 ^ OriginalId.GetHashCode();
                hashCode = hashCode * 397 ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
