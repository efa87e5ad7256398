using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class JalneLixWordPressInvoiceDiscount.
    /// Implements the <see cref="JalneLixWordPressObject{WordPressInvoiceDiscount}" />
    /// Implements the <see cref="System.IEquatable{JalneLixWordPressInvoiceDiscount}" />
    /// </summary>
    /// <seealso cref="JalneLixWordPressObject{WordPressInvoiceDiscount}" />
    /// <seealso cref="System.IEquatable{JalneLixWordPressInvoiceDiscount}" />
    [Serializable]
    [Item("JalneLixWordPressInvoiceDiscount")]
    [DataContract]
    public class JalneLixWordPressInvoiceDiscount: JalneLixWordPressObject<WordPressInvoiceDiscount>, IEquatable<JalneLixWordPressInvoiceDiscount>
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        [Field("Name")]
        public string Name { get; set; }

        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="JalneLixWordPressInvoiceDiscount"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="JalneLixWordPressInvoiceDiscount"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="JalneLixWordPressInvoiceDiscount"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(JalneLixWordPressInvoiceDiscount other)
        {
            // The base check covers id, change time, removal flag and payload before the name is
            // compared.
            if (!base.Equals(other))
            {
                return false;
            }
            // Ordinal string equality, so names differing only in case are different records.
            return Name == other.Name;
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
            // The history subclass never equals a plain discount, because the runtime types must
            // match exactly.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var other = (JalneLixWordPressInvoiceDiscount)obj;
            // The cast is safe because the runtime types were checked to be identical.
            return Equals(other);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressInvoiceDiscount obj1, JalneLixWordPressInvoiceDiscount obj2)
        {
            // Two nulls compare equal here.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The object casts avoid recursing into this operator.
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
        public static bool operator !=(JalneLixWordPressInvoiceDiscount obj1, JalneLixWordPressInvoiceDiscount obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressInvoiceDiscount obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The right side is typed object, so this null check cannot recurse.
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
        public static bool operator !=(JalneLixWordPressInvoiceDiscount obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(object obj1, JalneLixWordPressInvoiceDiscount obj2)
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
        public static bool operator !=(object obj1, JalneLixWordPressInvoiceDiscount obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked so the multiply wraps; a null Name goes through GetObjectHashCode.
                return base.GetHashCode() * 397 ^ Name.GetObjectHashCode();
            }
        }
        #endregion
    }
}
