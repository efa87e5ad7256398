/*
 * Extends a discount with OriginalId and an AccessOperation to act as an IHistoryBase entry.
 * Equality and hashing cover all inherited discount fields plus these two.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable]
    public class InvoiceDiscountHistory : InvoiceDiscount, IHistoryBase
    {
        /// <summary>
        /// Default to Guid.Empty and the enum's zero value until assigned, and both affect
        /// equality.
        /// </summary>
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        #region Equality Members
        public bool Equals(InvoiceDiscountHistory other)
        {
            // Binds to InvoiceDiscount.Equals(InvoiceDiscount), so every discount field and the
            // ObjectBase check come before OriginalId and Operation.
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Exact type matching keeps history entries distinct from plain discounts under
            // Equals(object).
            if (obj.GetType() != this.GetType())
                return false;

            InvoiceDiscountHistory p = (InvoiceDiscountHistory)obj;
            return Equals(p);
        }

        public static bool operator ==(InvoiceDiscountHistory obj1, InvoiceDiscountHistory obj2)
        {
            // Reference-equal or both-null operands are equal; one null makes them unequal.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceDiscountHistory obj1, InvoiceDiscountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceDiscountHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceDiscountHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceDiscountHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, InvoiceDiscountHistory obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            unchecked
            {
                // Extends the discount's hash with the two history fields using the same 397
                // multiply-XOR, unchecked so overflow wraps.
                return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
            }
        }
    }
}
