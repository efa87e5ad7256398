/*
 * Extends WordPressTaxHeaderPair with the OriginalId and Operation values of IHistoryBase and
 * makes both part of equality and hashing. The typed Equals runs the parent pair's equality before
 * comparing the two history values. Equals(object) accepts only the exact runtime type. Each ==
 * overload checks reference identity, then null, then calls Equals, and each != negates the
 * matching ==.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable, DataContract]
    public class WordPressTaxHeaderPairHistory : WordPressTaxHeaderPair, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(WordPressTaxHeaderPairHistory other)
        {
            // The pair fields are checked first; OriginalId and Operation matter only when the
            // base comparison passes.
            if (!base.Equals(other))
                return false;
            else
                return (OriginalId == other.OriginalId && Operation == other.Operation);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj is null)
                return false;

            // Because the runtime types must match exactly, this never equals a plain
            // WordPressTaxHeaderPair, even when the pair values are the same.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressTaxHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressTaxHeaderPairHistory obj1, WordPressTaxHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaxHeaderPairHistory obj1, WordPressTaxHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTaxHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaxHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTaxHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The operands are swapped so that the history object's exact-type check decides the
            // result.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTaxHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the base pair hash, then folds in OriginalId and Operation with
                // result * 397 XOR field hash, matching the fields that Equals compares.
                var result = base.GetHashCode();
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }
    }
}
