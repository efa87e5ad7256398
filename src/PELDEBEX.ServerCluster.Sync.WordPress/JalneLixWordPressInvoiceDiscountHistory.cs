using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Class JalneLixWordPressInvoiceDiscountHistory.
    /// Implements the <see cref="PELDEBEX.ServerCluster.Sync.WordPress.JalneLixWordPressInvoiceDiscount" />
    /// Implements the <see cref="PELDEBEX.ServerCluster.Object.IHistoryBase" />
    /// Implements the <see cref="System.IEquatable{JalneLixWordPressInvoiceDiscountHistory}" />
    /// </summary>
    /// <seealso cref="PELDEBEX.ServerCluster.Sync.WordPress.JalneLixWordPressInvoiceDiscount" />
    /// <seealso cref="PELDEBEX.ServerCluster.Object.IHistoryBase" />
    /// <seealso cref="System.IEquatable{JalneLixWordPressInvoiceDiscountHistory}" />
    [Serializable]
    [DataContract]
    public class JalneLixWordPressInvoiceDiscountHistory: JalneLixWordPressInvoiceDiscount, IHistoryBase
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
        /// Determines whether the specified <see cref="JalneLixWordPressInvoiceDiscountHistory"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="JalneLixWordPressInvoiceDiscountHistory"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="JalneLixWordPressInvoiceDiscountHistory"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(JalneLixWordPressInvoiceDiscountHistory other)
        {
            // Base comparison first, so a history copy equals another only when its discount data
            // also matches.
            if (!base.Equals(other))
            {
                return false;
            }
            // A history copy also needs the same source record id and the same recorded operation.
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
            // Exact runtime type match, so a history copy never equals the live discount it was
            // taken from.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var other = (JalneLixWordPressInvoiceDiscountHistory)obj;
            // The cast is safe because the runtime types were checked to be identical.
            return Equals(other);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressInvoiceDiscountHistory obj1, JalneLixWordPressInvoiceDiscountHistory obj2)
        {
            // Two nulls compare equal here.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The object casts keep this operator from calling itself.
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
        public static bool operator !=(JalneLixWordPressInvoiceDiscountHistory obj1, JalneLixWordPressInvoiceDiscountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(JalneLixWordPressInvoiceDiscountHistory obj1, object obj2)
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
        public static bool operator !=(JalneLixWordPressInvoiceDiscountHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equalses the specified obj1.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool operator ==(object obj1, JalneLixWordPressInvoiceDiscountHistory obj2)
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
        public static bool operator !=(object obj1, JalneLixWordPressInvoiceDiscountHistory obj2)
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
                // Extends the discount hash with the history fields in the same order Equals
                // checks them.
                return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
            }
        }
        #endregion
    }
}
