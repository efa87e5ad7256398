using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class WordPressInvoiceDiscountSyncHeader.
    /// </summary>
    /// <seealso cref="LongIdSyncHeader" />
    [Serializable]
    [DataContract]
    public class WordPressInvoiceDiscountSyncHeader: LongIdSyncHeader
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }

        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="WordPressInvoiceDiscountSyncHeader"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="WordPressInvoiceDiscountSyncHeader"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="WordPressInvoiceDiscountSyncHeader"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(WordPressInvoiceDiscountSyncHeader other)
        {
            // Base sync header fields are compared first; a null other must be rejected there
            // before Name is read.
            if (!base.Equals(other))
            {
                return false;
            }
            // Ordinal comparison, so a name differing only in case counts as a change.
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
            // Exact runtime type match is required, so plain headers with the same ids stay
            // unequal to this one.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var other = (WordPressInvoiceDiscountSyncHeader)obj;
            // The cast is safe because the runtime types were checked to be identical.
            return Equals(other);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(WordPressInvoiceDiscountSyncHeader obj1, WordPressInvoiceDiscountSyncHeader obj2)
        {
            // Two nulls compare equal here.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The object casts stop recursion into this operator.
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
        public static bool operator !=(WordPressInvoiceDiscountSyncHeader obj1, WordPressInvoiceDiscountSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(WordPressInvoiceDiscountSyncHeader obj1, object obj2)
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
        public static bool operator !=(WordPressInvoiceDiscountSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(object obj1, WordPressInvoiceDiscountSyncHeader obj2)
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
        public static bool operator !=(object obj1, WordPressInvoiceDiscountSyncHeader obj2)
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
                // A null Name goes through GetObjectHashCode; unchecked lets the multiply wrap.
                return base.GetHashCode() * 397 ^ Name.GetObjectHashCode();
            }
        }
        #endregion
    }
}
