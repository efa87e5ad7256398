/*
 * An immutable pair of a Guid and a DateTime with value equality: two instances are equal exactly
 * when both Id and Timestamp match. The typed Equals holds the comparison, and Equals(object) adds
 * an exact-type check. The operators route through Equals after reference and null checks, and
 * GetHashCode mixes the same two values.
 */
using System;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// Class for item sharing
    /// </summary>
    public class SharingEntity: IEquatable<SharingEntity>
    {
        /// <summary>
        /// Both fields are readonly and set only in the constructor, so an instance's equality and
        /// hash stay fixed for its lifetime, unlike the settable relation types.
        /// </summary>
        private readonly Guid _id;
        private readonly DateTime _timestamp;

        public Guid Id
        {
            get { return _id; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public SharingEntity(Guid id, DateTime timestamp)
        {
            _id = id;
            _timestamp = timestamp;
        }

        public bool Equals(SharingEntity other)
        {
            if (ReferenceEquals(other, this))
                return true;

            // This resolves to the SharingEntity == overload, which settles null by reference
            // checks before it would call Equals, so it does not recurse back into this method.
            if (other == null)
                return false;
            // DateTime equality compares ticks only and ignores Kind, so the same tick count
            // marked Utc and Local counts as equal here.
            return Id == other.Id && Timestamp == other.Timestamp;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (ReferenceEquals(obj, null))
                return false;
            if (obj.GetType() != GetType())
                return false;
            var dataObject = (SharingEntity)obj;
            return Equals(dataObject);
        }

        #region Overloaded Operators
        public static bool operator ==(SharingEntity obj1, SharingEntity obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(SharingEntity obj1, SharingEntity obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// The mixed overloads make a comparison with an object-typed operand use Equals(object),
        /// with its type check, rather than reference identity.
        /// </summary>
        public static bool operator ==(SharingEntity obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(SharingEntity obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, SharingEntity obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, SharingEntity obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            // Equal pairs give equal hashes: with an Id hash h and a Timestamp hash t the result
            // is (h*397) ^ t, with overflow wrapping in the default unchecked context. The
            // DateTime hash is also taken from ticks alone, which keeps it consistent with the
            // Kind-blind equality above.
            return (Id.GetHashCode()*397) ^ Timestamp.GetHashCode();
        }
    }
}
