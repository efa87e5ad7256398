using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class JalneLixWordPressObject.
    /// Implements the <see cref="ObjectBase" />
    /// Implements the <see cref="System.IEquatable{JalneLixWordPressObject{T}}" />
    /// </summary>
    /// <typeparam name="T">The type with constraint <see cref="WordPressEntity" />.</typeparam>
    /// <seealso cref="ObjectBase" />
    /// <seealso cref="System.IEquatable{JalneLixWordPressObject{T}}" />
    [Serializable]
    [DataContract]
    public abstract class JalneLixWordPressObject<T>: ObjectBase, IEquatable<JalneLixWordPressObject<T>> where T: WordPressEntity
    {
        /// <summary>
        /// Gets or sets the external identifier.
        /// </summary>
        /// <value>The external identifier.</value>
        [Field("ExternalId")]
        [DataMember]
        public long ExternalId { get; set; }

        /// <summary>
        /// Gets or sets the modified on.
        /// </summary>
        /// <value>The modified on.</value>
        [Field("ModifiedOn")]
        [DataMember]
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// Gets or sets the entity.
        /// </summary>
        /// <value>The entity.</value>
        [DataMember]
        public T Entity { get; set; }

        /// <summary>
        /// Gets or sets the entity as string.
        /// </summary>
        /// <value>The entity as string.</value>
        [Field("Entity")]
        private string EntityString
        {
            // Stored form of Entity: the payload is written as JSON into the "Entity" field, so
            // the field holds the whole serialised entity, not a reference.
            get { return JsonUtils.ToJson(Entity); }
            // A null stored value gives a null Entity instead of a parse attempt.
            set { Entity = value == null ? default(T) : JsonUtils.FromJson<T>(value); }
        }

        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="JalneLixWordPressObject{T}"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="JalneLixWordPressObject{T}"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="JalneLixWordPressObject{T}"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(JalneLixWordPressObject<T> other)
        {
            // A null other is passed to the base first; the base comparison must reject it before
            // this line reads ExternalId.
            if (!base.Equals(other))
            {
                return false;
            }
            // Entity is compared with ==, which is reference equality unless the entity type
            // overloads it; two separately deserialised copies of the same payload may compare
            // unequal.
            return ExternalId == other.ExternalId && ModifiedOn == other.ModifiedOn && IsRemoved == other.IsRemoved && Entity == other.Entity;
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
            // Exact type match keeps the derived record types from comparing equal to this base.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var other = (JalneLixWordPressObject<T>)obj;
            return Equals(other);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressObject<T> obj1, JalneLixWordPressObject<T> obj2)
        {
            // Two nulls are equal, because ReferenceEquals is true for them.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Casting to object stops this operator from calling itself.
            if ((object)obj1 == null || (object)obj2 == null)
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
        public static bool operator !=(JalneLixWordPressObject<T> obj1, JalneLixWordPressObject<T> obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressObject<T> obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Overload for an object on the right; a null there is unequal unless the left side is
            // also null.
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
        public static bool operator !=(JalneLixWordPressObject<T> obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(object obj1, JalneLixWordPressObject<T> obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Overload for an object on the left; the typed right operand decides through Equals.
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Inequalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator !=(object obj1, JalneLixWordPressObject<T> obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Unchecked lets the multiply wrap on overflow instead of throwing under a checked
            // build; the hash only needs to be stable, not exact.
            unchecked
            {
                // Each field is folded in with the factor 397, for example ((b*397)^x)*397^y, so
                // field order changes the result; a null Entity goes through GetObjectHashCode.
                return (((base.GetHashCode() * 397 ^ ExternalId.GetHashCode()) * 397 ^ ModifiedOn.GetHashCode()) * 397 ^ IsRemoved.GetHashCode()) * 397 ^ Entity.GetObjectHashCode();
            }
        }
        #endregion
    }
}
