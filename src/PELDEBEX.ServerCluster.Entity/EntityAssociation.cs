/*
 * Holds a link between a parent and a child entity by their Guid ids and gives it value equality.
 * Two instances are equal only when the inherited Id, Version and Timestamp match as well as both
 * entity ids, so the same link at another version or timestamp counts as a different value.
 * GetHashCode mixes the same five values, so equal instances land in the same hash bucket, and the
 * six operators route each comparison through Equals.
 */
namespace PELDEBEX.ServerCluster.Entity
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    public class EntityAssociation : ObjectBase, IEquatable<EntityAssociation>
    {
        private Guid _childEntityId;
        private Guid _parentEntityId;

        public Guid ChildEntityId
        {
            get { return _childEntityId; }
            set { _childEntityId = value; }
        }

        public Guid ParentEntityId
        {
            get { return _parentEntityId; }
            set { _parentEntityId = value; }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads as same reference, or else non-null with
        /// all five values equal; a null argument returns false.
        /// </summary>
        public bool Equals(EntityAssociation other)
        {
            return ReferenceEquals(other, this)
                   || !ReferenceEquals(other, null)
                   && Equals(Id, other.Id)
                   && Equals(Version, other.Version)
                   && Equals(Timestamp, other.Timestamp)
                   && Equals(ParentEntityId, other.ParentEntityId)
                   && Equals(ChildEntityId, other.ChildEntityId);
        }

        public override bool Equals(object obj)
        {
            // The exact runtime type check means a subclass instance never equals a plain
            // EntityAssociation, even when every value matches.
            return ReferenceEquals(obj, this)
                   || !ReferenceEquals(obj, null)
                   && obj.GetType() == GetType()
                   && Equals((EntityAssociation)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing; for
            // example, parent and child hashes of 1 and 2 give 1 * 397 ^ 2 = 399 before the other
            // three values are mixed in.
            unchecked
            {
                int hashCode = ParentEntityId.GetHashCode();
                hashCode = (hashCode * 397) ^ ChildEntityId.GetHashCode();
                hashCode = (hashCode * 397) ^ Id.GetHashCode();
                hashCode = (hashCode * 397) ^ Version.GetHashCode();
                hashCode = (hashCode * 397) ^ Timestamp.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(EntityAssociation obj1, EntityAssociation obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj1.Equals(obj2);
        }

        public static bool operator !=(EntityAssociation obj1, EntityAssociation obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Comparing with an object goes through Equals(object), so this is true only when obj2 has
        /// the same runtime type and equal values.
        /// </summary>
        public static bool operator ==(EntityAssociation obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj1.Equals(obj2);
        }

        public static bool operator !=(EntityAssociation obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, EntityAssociation obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, EntityAssociation obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
