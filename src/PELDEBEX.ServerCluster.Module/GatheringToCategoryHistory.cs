/*
 * Extends a gathering-to-category record with an OriginalId and an AccessOperation, and widens
 * equality and hashing to cover those two fields on top of the inherited ones. Equals(object), the
 * six == and != operators and GetHashCode all end in the typed Equals or in the same field set, so
 * they agree with one another.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class GatheringToCategoryHistory : GatheringToCategory, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }
        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// Runs the inherited comparison first, and checks OriginalId and Operation only once it
        /// passes.
        /// </summary>
        public bool Equals(GatheringToCategoryHistory other)
        {
            if (!base.Equals(other)) return false;

            return OriginalId == other.OriginalId
                   && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // This needs an exact runtime type match, so a plain GatheringToCategory never equals
            // a history object here, and neither does a further subclass.
            if (obj.GetType() != GetType()) return false;

            var o = (GatheringToCategoryHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(GatheringToCategoryHistory obj1, GatheringToCategoryHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The casts to object bypass these overloaded operators. Without them, the null test
            // would call this operator again and recurse without end.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringToCategoryHistory obj1, GatheringToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(GatheringToCategoryHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringToCategoryHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, GatheringToCategoryHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            // Swaps the operands so that the call reaches the history object's Equals(object)
            // override.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, GatheringToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // unchecked lets the multiplication by 397 wrap instead of throwing. For example,
                // a base hash of 1 and an OriginalId hash of 2 give 1*397 ^ 2 = 399.
                hashCode = hashCode * 397 ^ OriginalId.GetHashCode();
                hashCode = hashCode * 397 ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
