using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class WordPressInvoiceDiscountHeaderPairHistory.
    /// Implements the <see cref="PELDEBEX.ServerCluster.Sync.WordPress.WordPressInvoiceDiscountHeaderPair" />
    /// Implements the <see cref="PELDEBEX.ServerCluster.Object.IHistoryBase" />
    /// </summary>
    /// <seealso cref="PELDEBEX.ServerCluster.Sync.WordPress.WordPressInvoiceDiscountHeaderPair" />
    /// <seealso cref="PELDEBEX.ServerCluster.Object.IHistoryBase" />
    [Serializable]
    [DataContract]
    public class WordPressInvoiceDiscountHeaderPairHistory: WordPressInvoiceDiscountHeaderPair, IHistoryBase
    {
        /// <summary>
        /// Gets or sets the original identifier.
        /// </summary>
        /// <value>The original identifier.</value>
        [DataMember]
        public Guid OriginalId { get; set; }
        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        /// <value>The operation.</value>
        [DataMember]
        public AccessOperation Operation { get; set; }

        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="WordPressInvoiceDiscountHeaderPairHistory"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="WordPressInvoiceDiscountHeaderPairHistory"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="WordPressInvoiceDiscountHeaderPairHistory"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(WordPressInvoiceDiscountHeaderPairHistory other)
        {
            // Base pair fields are checked first, then the history fields below.
            if (!base.Equals(other))
            {
                return false;
            }
            // Pairs with the same ids but a different source record or operation stay distinct
            // history entries.
            return OriginalId == other.OriginalId && Operation == other.Operation;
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
            // Exact type match, so a history copy never equals a live pair with the same ids.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var other = (WordPressInvoiceDiscountHeaderPairHistory)obj;
            // The cast is safe because the runtime types were checked to be identical.
            return Equals(other);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(WordPressInvoiceDiscountHeaderPairHistory obj1, WordPressInvoiceDiscountHeaderPairHistory obj2)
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
        public static bool operator !=(WordPressInvoiceDiscountHeaderPairHistory obj1, WordPressInvoiceDiscountHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(WordPressInvoiceDiscountHeaderPairHistory obj1, object obj2)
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
        public static bool operator !=(WordPressInvoiceDiscountHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(object obj1, WordPressInvoiceDiscountHeaderPairHistory obj2)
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
        public static bool operator !=(object obj1, WordPressInvoiceDiscountHeaderPairHistory obj2)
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
                // Unchecked multiply-xor over the base hash, source record id and operation; the
                // wrap on overflow is intended.
                return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
            }
        }
        #endregion
    }
}
