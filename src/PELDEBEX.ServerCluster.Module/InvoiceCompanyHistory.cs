/*
 * Extends the company record with OriginalId and an AccessOperation so it can serve as an
 * IHistoryBase entry. Equality and hashing cover every inherited company field plus these two.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable]
    public class InvoiceCompanyHistory : InvoiceCompany, IHistoryBase
    {
        /// <summary>
        /// Both fields default to Guid.Empty and the enum's zero value until a caller sets them,
        /// and both take part in equality.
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
        public bool Equals(InvoiceCompanyHistory other)
        {
            // Here base.Equals binds to InvoiceCompany.Equals(InvoiceCompany), so the ObjectBase
            // check and all company fields are compared before OriginalId and Operation.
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

            // Matching the exact type keeps history entries and plain companies from ever
            // comparing equal through Equals(object).
            if (obj.GetType() != this.GetType())
                return false;

            InvoiceCompanyHistory p = (InvoiceCompanyHistory)obj;
            return Equals(p);
        }

        public static bool operator ==(InvoiceCompanyHistory obj1, InvoiceCompanyHistory obj2)
        {
            // Two nulls, or the same reference, are equal; one null operand makes them unequal.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceCompanyHistory obj1, InvoiceCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceCompanyHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceCompanyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, InvoiceCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the full company hash and folds in the two history fields with the
                // same 397 multiply-XOR, wrapping on overflow.
                return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
            }
        }
    }
}
