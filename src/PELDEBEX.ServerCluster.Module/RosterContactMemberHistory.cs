/*
 * Pairs a contact roster member with an OriginalId and an AccessOperation, and widens equality and
 * hashing to include them. The typed Equals, Equals(object) and the three operator pairs all
 * reduce, after any reference shortcut, to the inherited contact-member check plus those two
 * fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class RosterContactMemberHistory : RosterContactMember, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }
        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(RosterContactMemberHistory other)
        {
            // OriginalId and Operation matter only after the inherited contact fields match.
            if (!base.Equals(other)) return false;

            return OriginalId == other.OriginalId
                   && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // A RosterContactMember with the same contact data but a different runtime type is
            // rejected here.
            if (obj.GetType() != GetType()) return false;

            var o = (RosterContactMemberHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(RosterContactMemberHistory obj1, RosterContactMemberHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The (object) casts stop the null tests from calling this same operator again.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterContactMemberHistory obj1, RosterContactMemberHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RosterContactMemberHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterContactMemberHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RosterContactMemberHistory obj2)
        {
            // Two nulls are caught here as reference-equal and give true; exactly one null gives
            // false on the next line.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RosterContactMemberHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A worked fold: a base hash of 3 and an OriginalId hash of 1 give 3*397 ^ 1 =
                // 1190. unchecked lets larger values wrap rather than throw.
                var hashCode = base.GetHashCode();
                hashCode = hashCode * 397 ^ OriginalId.GetHashCode();
                hashCode = hashCode * 397 ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
