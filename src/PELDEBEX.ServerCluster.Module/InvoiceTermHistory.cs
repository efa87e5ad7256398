/*
 * Adds to a payment-term record the Guid of the term it tracks and the AccessOperation recorded
 * for it, with value equality layered on InvoiceTerm's. The typed Equals runs InvoiceTerm's
 * comparison first and then checks the two added fields. Equals(object) and the six operator
 * overloads lead into it, and GetHashCode extends the inherited hash with the same two fields.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Refs
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    #endregion

    [Serializable]
    [DataContract]
    public class InvoiceTermHistory : InvoiceTerm, IHistoryBase
    {
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return this._originalId;
            }
            set
            {
                this._originalId = value;
            }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return this._operation;
            }
            set
            {
                this._operation = value;
            }
        }

        #region Operators

        public bool Equals(InvoiceTermHistory other)
        {
            // The cast picks InvoiceTerm's typed Equals, which checks Name, DueDay, IsDefault,
            // OrderIndex and the ObjectBase state before the fields below are read.
            if (!base.Equals((InvoiceTerm)other))
            {
                return false;
            }

            return this.OriginalId == other.OriginalId && this.Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Exact-type rule: an InvoiceTerm and an InvoiceTermHistory whose shared fields all
            // match are still unequal here.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceTermHistory)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceTermHistory obj1, InvoiceTermHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceTermHistory obj1, InvoiceTermHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceTermHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceTermHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceTermHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj1 is typed object, so this is a plain reference null test and no user-defined ==
            // is called.
            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Dispatches to obj2's Equals(object), so the exact-type rule applies whenever obj1 is
            // not an InvoiceTermHistory.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceTermHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Chains the two added fields onto InvoiceTerm's hash with the same multiply-by-397
            // and XOR step, wrapping silently on overflow in C#'s default unchecked context.
            return ((base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }

        #endregion
    }
}
