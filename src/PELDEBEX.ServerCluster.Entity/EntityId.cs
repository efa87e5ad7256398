/*
 * Identifies an entity by a type name paired with a Guid and gives the pair value equality, so it
 * can serve as a key in dictionaries and sets. Both parts are mutable, and changing either while
 * the instance sits in a hash-based collection changes its hash, so lookups would no longer find
 * it. The operators, including the mixed object overloads, all reduce to Equals.
 */
namespace PELDEBEX.ServerCluster.Entity
{
    using System;

    public class EntityId : IEquatable<EntityId>
    {
        #region Members

        private string _type;
        private Guid _id;

        #endregion

        #region Properties

        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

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

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves Type null and Id as Guid.Empty until both are set.
        /// </summary>
        public EntityId()
        {
        }

        public EntityId(string type, Guid id)
        {
            Type = type;
            Id = id;
        }

        #endregion

        #region Members

        /// <summary>
        /// string.Equals compares ordinally and case-sensitively and treats two null types as
        /// equal; a null argument gives false.
        /// </summary>
        public bool Equals(EntityId other)
        {
            return ReferenceEquals(other, this)
                   || !ReferenceEquals(other, null)
                   && string.Equals(Type, other.Type)
                   && Equals(Id, other.Id);
        }

        /// <summary>
        /// The exact runtime type is required, so a subclass instance never equals a plain
        /// EntityId.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(obj, this)
                   || !ReferenceEquals(obj, null)
                   && obj.GetType() == GetType()
                   && Equals((EntityId)obj);
        }

        public override int GetHashCode()
        {
            // A null Type adds 0, so an id with a null type hashes the same as its Guid alone;
            // equal pairs always hash alike, as Equals requires.
            return Id.GetHashCode() ^ (Type == null ? 0 : Type.GetHashCode());
        }

        public static bool operator ==(EntityId obj1, EntityId obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj1.Equals(obj2);
        }

        public static bool operator !=(EntityId obj1, EntityId obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(EntityId obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj1.Equals(obj2);
        }

        public static bool operator !=(EntityId obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With the object on the left, the call is made on obj2, which is known to be non-null at
        /// this point.
        /// </summary>
        public static bool operator ==(object obj1, EntityId obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !ReferenceEquals(obj1, null)
                   && !ReferenceEquals(obj2, null)
                   && obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, EntityId obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
