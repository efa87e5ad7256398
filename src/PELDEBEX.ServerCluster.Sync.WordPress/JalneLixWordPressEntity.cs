using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class JalneLixWordPressEntity.
    /// Implements the <see cref="JalneLixWordPressObject{T}" />
    /// </summary>
    /// <typeparam name="T">The type with constraint <see cref="WordPressEntity" />.</typeparam>
    [Serializable]
    [DataContract]
    public abstract class JalneLixWordPressEntity<T> : JalneLixWordPressObject<T> where T : WordPressEntity
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        [DataMember]
        [Field("UserId")]
        public Guid UserId { get; set; }

        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="JalneLixWordPressEntity{T}"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="JalneLixWordPressEntity{T}"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="JalneLixWordPressEntity{T}"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(JalneLixWordPressEntity<T> other)
        {
            // The base comparison runs first so the type-level fields are checked before the user
            // id; a null other is handed to the base and must be rejected there before UserId is
            // read.
            if (!base.Equals(other))
            {
                return false;
            }
            // Two entities with the same payload but different user ids are never equal.
            return UserId == other.UserId;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // Same reference is equal without any field comparison.
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An exact runtime type match is required, so a derived record never equals its base
            // even when all shared fields match; this keeps Equals symmetric across the hierarchy.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var other = (JalneLixWordPressEntity<T>)obj;
            // The cast cannot fail because the runtime types were checked to be identical.
            return Equals(other);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressEntity<T> obj1, JalneLixWordPressEntity<T> obj2)
        {
            // Two nulls compare equal here, because ReferenceEquals is true for them.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Casting to object avoids calling this operator again, which would recurse without
            // end.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The call resolves to the typed Equals on the left operand.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Inequalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator !=(JalneLixWordPressEntity<T> obj1, JalneLixWordPressEntity<T> obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressEntity<T> obj1, object obj2)
        {
            // This overload catches comparisons against a value typed as object, so a null on
            // either side never reaches Equals.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The right side is already object, so a plain null check does not recurse into this
            // operator.
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Inequalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator !=(JalneLixWordPressEntity<T> obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(object obj1, JalneLixWordPressEntity<T> obj2)
        {
            // Mirror of the overload above for an object on the left; equality is decided by the
            // typed operand's Equals.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The typed operand does the comparison, since the object on the left may not override
            // Equals.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Inequalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator !=(object obj1, JalneLixWordPressEntity<T> obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Mixes the user id into the base hash with the same multiply-xor step as the base
            // class, so equal entities always hash alike.
            return base.GetHashCode() * 397 ^ UserId.GetHashCode();
        }
        #endregion
    }
}
