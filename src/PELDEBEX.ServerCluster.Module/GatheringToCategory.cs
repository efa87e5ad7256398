/*
 * Links one gathering to one category by holding their two Guids. It derives from ObjectBase
 * rather than EntityBase, unlike the other gathering types. Two links are equal only when their
 * base parts match and both ids match. The hash folds in the same two ids, so the pair of ids
 * decides both equality and hashing beyond the base. The operator overloads follow the same
 * pattern as the other gathering types and end in Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    [Item("GatheringToCategory")]
    public class GatheringToCategory : ObjectBase, IEquatable<GatheringToCategory>
    {
        /// <summary>
        /// Both ids are plain Guids stored as given. Nothing here checks that the gathering or
        /// category exists, or that a pair appears only once.
        /// </summary>
        private Guid m_gatheringId;
        private Guid m_categoryId;

        [Field("GatheringId")]
        [DataMember]
        public Guid GatheringId
        {
            get { return m_gatheringId; }
            set { m_gatheringId = value; }
        }

        [DataMember]
        [Field("CategoryId")]
        public Guid CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        /// <summary>
        /// The ObjectBase part is compared first, then both ids. For two links with equal base
        /// parts, swapping which Guid sits in GatheringId and which in CategoryId makes them
        /// unequal, because each field is compared with its own counterpart.
        /// </summary>
        public bool Equals(GatheringToCategory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return GatheringId == other.GatheringId && CategoryId == other.CategoryId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // An exact type match is required, so a subclass instance with the same ids does not
            // compare equal through this method.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            GatheringToCategory other = obj as GatheringToCategory;
            return Equals(other);
        }

        public static bool operator ==(GatheringToCategory obj1, GatheringToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringToCategory obj1, GatheringToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(GatheringToCategory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringToCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, GatheringToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The GatheringToCategory operand drives the comparison, whichever side of == it is
            // on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, GatheringToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the ObjectBase hash, then mixes in GatheringId and CategoryId in that order,
        /// multiplying by 397 before each XOR. Because of the order, swapping the two ids in most
        /// cases gives a different hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode*397) ^ GatheringId.GetHashCode();
                hashCode = (hashCode*397) ^ CategoryId.GetHashCode();
                return hashCode;
            }
        }
    }
}
