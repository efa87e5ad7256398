/*
 * Declares the priority entity with Name, IsDefault, OrderIndex and IconIndex, plus an Int64
 * header pair, its history variant and a sync header carrying Name. The entity, the history pair
 * and the sync header implement value equality the same way. The typed Equals compares base state
 * and then each own field in order, stopping at the first mismatch, while Equals(object) demands
 * the exact runtime type. The operators reduce to reference and null checks plus Equals, and
 * GetHashCode mixes the base hash with the added fields using 397. The empty header pair inherits
 * everything from HeaderIdPair<Int64>.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [DataContract]
    [Serializable]
    public class WordPressTaskPriority : WordPressEntity, IEquatable<WordPressTaskPriority>
    {
        /// <summary>
        /// Each property carries DataMember for data-contract serialization and a WordPressMapping
        /// label equal to its own name.
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "Name")]
        public string Name { get; set; }
        [DataMember]
        [WordPressMapping(AdminLabel = "IsDefault")]
        public bool IsDefault { get; set; }
        [DataMember]
        [WordPressMapping(AdminLabel = "OrderIndex")]
        public int OrderIndex { get; set; }
        [DataMember]
        [WordPressMapping(AdminLabel = "IconIndex")]
        public int IconIndex { get; set; }

        public bool Equals(WordPressTaskPriority other)
        {
            // Mismatches return early, so later fields are read only when earlier ones agree. Name
            // uses string equality, and the bool and the two ints compare by value.
            if (!base.Equals(other)) return false;

            if (Name != other.Name) return false;
            if (IsDefault != other.IsDefault) return false;
            if (OrderIndex != other.OrderIndex) return false;
            if (IconIndex != other.IconIndex) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            // GetType is compared exactly, so a subclass instance is never equal through this
            // overload.
            if (obj.GetType() != GetType()) return false;

            var other = (WordPressTaskPriority)obj;
            return Equals(other);

        }
        public static bool operator ==(WordPressTaskPriority obj1, WordPressTaskPriority obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            // The object casts keep these identity and null tests from re-entering this operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskPriority obj1, WordPressTaskPriority obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(WordPressTaskPriority obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskPriority obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressTaskPriority obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, WordPressTaskPriority obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each field is folded in with its own 397 multiply in declaration order. Take base
            // and Name hashes of 0, IsDefault true (hash 1), OrderIndex 2 and IconIndex 0: the
            // steps give 1, then 1*397 ^ 2 = 399, then 399*397 ^ 0 = 158403.
            return (((base.GetHashCode() * 397
                   ^ EquatableUtils.GetObjectHashCode(Name)) * 397
                   ^ IsDefault.GetHashCode()) * 397
                   ^ OrderIndex.GetHashCode()) * 397
                   ^ IconIndex.GetHashCode();
        }
    }

    [Item("WordPressTaskPriorityHeaderPair", IsSystem = false)]
    [DataContract]
    [Serializable]
    public class WordPressTaskPriorityHeaderPair : HeaderIdPair<System.Int64>
    {
    }

    /// <summary>
    /// History form of the priority header pair, in which OriginalId and Operation join the
    /// inherited pair in equality and hashing.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WordPressTaskPriorityHeaderPairHistory : WordPressTaskPriorityHeaderPair, IHistoryBase
    {
        [DataMember]
        public System.Guid OriginalId { get; set; }
        [DataMember]
        public PELDEBEX.ServerCluster.Object.AccessOperation Operation
        {
            get;
            set;
        }

        public bool Equals(WordPressTaskPriorityHeaderPairHistory other)
        {
            // The argument is viewed as BaseHeaderIdPair<Guid, Int64> for the base call, so the
            // inherited pair is compared first.
            if (!base.Equals((PELDEBEX.ServerCluster.Sync.BaseHeaderIdPair<System.Guid, System.Int64>)other)) return false;

            if (OriginalId != other.OriginalId) return false;
            if (Operation != other.Operation) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;

            var other = (WordPressTaskPriorityHeaderPairHistory)obj;
            return Equals(other);

        }
        public static bool operator ==(WordPressTaskPriorityHeaderPairHistory obj1, WordPressTaskPriorityHeaderPairHistory obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskPriorityHeaderPairHistory obj1, WordPressTaskPriorityHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(WordPressTaskPriorityHeaderPairHistory obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskPriorityHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressTaskPriorityHeaderPairHistory obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, WordPressTaskPriorityHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Unlike the entity hash, OriginalId and Operation are XORed in without their own
            // multiplier, so exchanging their two hash values gives the same result.
            return base.GetHashCode() * 397
                   ^ OriginalId.GetHashCode()
                   ^ Operation.GetHashCode();
        }
    }

    /// <summary>
    /// Sync header for a priority that adds Name to LongIdSyncHeader and, unlike the custom-field
    /// header, defines its own equality including Name.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WordPressTaskPrioritySyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public System.String Name { get; set; }

        public bool Equals(WordPressTaskPrioritySyncHeader other)
        {
            // Inherited header fields are compared first, then Name with string equality.
            if (!base.Equals(other)) return false;

            if (Name != other.Name) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;

            var other = (WordPressTaskPrioritySyncHeader)obj;
            return Equals(other);

        }
        public static bool operator ==(WordPressTaskPrioritySyncHeader obj1, WordPressTaskPrioritySyncHeader obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskPrioritySyncHeader obj1, WordPressTaskPrioritySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(WordPressTaskPrioritySyncHeader obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressTaskPrioritySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressTaskPrioritySyncHeader obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            // The non-null typed operand makes the call, which resolves to Equals(object) and its
            // exact type check.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, WordPressTaskPrioritySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // For example, a base hash of 5 and a Name hash of 0 give 5*397 ^ 0 = 1985.
            return base.GetHashCode() * 397
                   ^ EquatableUtils.GetObjectHashCode(Name);
        }
    }
}
