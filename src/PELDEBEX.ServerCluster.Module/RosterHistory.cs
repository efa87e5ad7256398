/*
 * Adds an OriginalId and an AccessOperation to a Roster and extends its equality and hashing with
 * them. Two entries are equal only when both added fields match and the inherited roster
 * comparison passes; that comparison covers name, members, shared users and index status.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class RosterHistory : Roster, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }
        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(RosterHistory other)
        {
            // The roster comparison, lists included, runs before the two cheap field checks.
            if (!base.Equals(other)) return false;

            return OriginalId == other.OriginalId
                   && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // An exact type test, so through this method a Roster never equals a RosterHistory.
            if (obj.GetType() != GetType()) return false;

            var o = (RosterHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(RosterHistory obj1, RosterHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casting to object keeps this overload from invoking itself.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterHistory obj1, RosterHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RosterHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RosterHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            // The history object on the right handles the comparison through its Equals(object).
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RosterHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the Roster hash, which already mixes all four roster fields, then
                // folds in OriginalId and Operation with the same multiply-by-397 and XOR step.
                var hashCode = base.GetHashCode();
                hashCode = hashCode * 397 ^ OriginalId.GetHashCode();
                hashCode = hashCode * 397 ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
