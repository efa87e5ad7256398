/*
 * Records an index's Guid id together with its IndexStatus, both marked DataMember for
 * data-contract serialization. Two indexes are equal when the id and the status match, and the
 * hash combines the same two values so equal indexes land in the same bucket. Both properties are
 * mutable, so an instance must not change while it is a key in a hash-based collection.
 */
namespace PELDEBEX.ServerCluster.Entity
{
    using System;
    using System.Runtime.Serialization;

    public class Index
    {
        private Guid _id;
        private IndexStatus _indexStatus;

        [DataMember]
        public Guid Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        [DataMember]
        public IndexStatus IndexStatus
        {
            get
            {
                return _indexStatus;
            }

            set
            {
                _indexStatus = value;
            }
        }

        /// <summary>
        /// A null argument gives false; the status is compared with ==, so the same id with another
        /// status is a different value.
        /// </summary>
        public bool Equals(Index other)
        {
            return ReferenceEquals(other, this)
                   || !ReferenceEquals(other, null)
                   && Id == other.Id
                   && IndexStatus == other.IndexStatus;
        }

        /// <summary>
        /// Matching runtime types are required, so a subclass instance never equals a plain Index.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(obj, this)
                   || !ReferenceEquals(obj, null)
                   && obj.GetType() == GetType()
                   && Equals((Index)obj);
        }

        public static bool operator ==(Index obj1, Index obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj1.Equals(obj2);
        }

        public static bool operator !=(Index obj1, Index obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Index obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj1.Equals(obj2);
        }

        public static bool operator !=(Index obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Index obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Index obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap instead of throwing on overflow; the status
            // hash is then XORed in.
            unchecked
            {
                return (Id.GetHashCode() * 397) ^ IndexStatus.GetHashCode();
            }
        }
    }
}
