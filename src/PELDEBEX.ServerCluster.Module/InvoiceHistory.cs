/*
 * Extends an invoice with term, status, currency and display-currency ids, a Discriminator string,
 * an OriginalId and an AccessOperation, so it can serve as an IHistoryBase entry. Every added
 * property is a DataMember. Equality and hashing build on Invoice's own and add only OriginalId,
 * Operation and Discriminator.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable]
    public class InvoiceHistory : Invoice, IHistoryBase
    {
        /// <summary>
        /// These four ids are serialized but neither compared in Equals nor hashed here. Entries
        /// that differ only in them compare equal unless Invoice's own Equals covers them.
        /// </summary>
        private Guid _termId;
        private Guid _statusId;
        private Guid _currencyId;
        private Guid _displayCurrencyId;
        private string _discriminator;
        
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid TermId
        {
            get { return _termId; }
            set { _termId = value; }
        }

        [DataMember]
        public Guid StatusId
        {
            get { return _statusId; }
            set { _statusId = value; }
        }
        
        [DataMember]
        public Guid CurrencyId
        {
            get { return _currencyId; }
            set { _currencyId = value; }
        }

        [DataMember]
        public Guid DisplayCurrencyId
        {
            get { return _displayCurrencyId; }
            set { _displayCurrencyId = value; }
        }

        [DataMember]
        public string Discriminator
        {
            get { return _discriminator; }
            set { _discriminator = value; }
        }
        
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
        public bool Equals(InvoiceHistory other)
        {
            // Calls Invoice's equality first, then compares OriginalId, Operation and
            // Discriminator. The Discriminator strings compare by content.
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId && Operation == other.Operation && Discriminator == other.Discriminator;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Requires the exact runtime type, so a plain Invoice never equals an InvoiceHistory
            // here.
            if (obj.GetType() != this.GetType())
                return false;

            InvoiceHistory p = (InvoiceHistory)obj;
            return Equals(p);
        }

        public static bool operator ==(InvoiceHistory obj1, InvoiceHistory obj2)
        {
            // Reference-equal or both-null operands are equal; a single null makes them unequal.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceHistory obj1, InvoiceHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets object-typed operands still reach value equality through Equals(object).
        /// </summary>
        public static bool operator ==(InvoiceHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, InvoiceHistory obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds OriginalId, Operation and Discriminator into Invoice's hash with the 397
                // multiply-XOR, wrapping on overflow. It leaves out the four unhashed ids,
                // matching what Equals compares.
                return ((base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode()) * 397 ^ EquatableUtils.GetObjectHashCode(Discriminator);
            }
        }
    }
}
