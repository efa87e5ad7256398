/*
 * Extends an invoice template record with two fields: the Guid of the record it tracks and the
 * AccessOperation applied to it. It adds value equality over both the inherited state and these
 * fields. Equals(object) checks identity, null and exact runtime type before handing off to the
 * typed Equals, which first defers to the base class's Equals. Every == and != overload leads into
 * one of those two methods, and GetHashCode folds the same two fields into the base hash.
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
    public class InvoiceTemplateHistory : InvoiceTemplate, IHistoryBase
    {
        /// <summary>
        /// Both fields default to Guid.Empty and the enum's zero value until set; DataMember on the
        /// properties carries them through data-contract serialization.
        /// </summary>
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

        public bool Equals(InvoiceTemplateHistory other)
        {
            // Inherited fields decide first, so entries that differ in template data are unequal
            // without OriginalId or Operation being read.
            if (!base.Equals((InvoiceTemplate)other))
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

            // Exact runtime-type match: a plain InvoiceTemplate never equals a history instance
            // here, even when every shared field matches.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceTemplateHistory)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceTemplateHistory obj1, InvoiceTemplateHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Calls the typed Equals overload directly, so unlike Equals(object) no runtime-type
            // check is made on this path.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceTemplateHistory obj1, InvoiceTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceTemplateHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj2 is typed object, so this is a plain reference null test and does not call back
            // into these operators.
            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceTemplateHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceTemplateHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Multiply-by-397 and XOR chaining, where * binds tighter than ^. With base hash 2,
            // OriginalId hash 5 and Operation hash 1: 2*397=794, 794^5=799, 799*397=317203,
            // 317203^1=317202.
            return ((base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }

        #endregion
    }
}
