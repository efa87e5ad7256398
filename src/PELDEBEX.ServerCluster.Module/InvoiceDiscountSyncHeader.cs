/*
 * Adds a Name to the Guid-keyed GuidIdSyncHeader. Equality first requires the base header to match
 * and then compares Name. The hash folds Name into the base hash the same way.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable]
    public class InvoiceDiscountSyncHeader : GuidIdSyncHeader
    {
        private string _name;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        #region Equality Members
        public bool Equals(InvoiceDiscountSyncHeader other)
        {
            // The base header must match before Name is compared; Name compares by string content,
            // so two null Names also match.
            if (!base.Equals(other))
                return false;

            return Name == other.Name;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Only the exact runtime type can be equal, so a base GuidIdSyncHeader never equals
            // this subclass here.
            if (obj.GetType() != this.GetType())
                return false;

            InvoiceDiscountSyncHeader p = (InvoiceDiscountSyncHeader)obj;
            return Equals(p);
        }

        public static bool operator ==(InvoiceDiscountSyncHeader obj1, InvoiceDiscountSyncHeader obj2)
        {
            // Reference-equal or both-null operands are equal; a single null makes them unequal.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceDiscountSyncHeader obj1, InvoiceDiscountSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixed overloads send object-typed operands through Equals(object), where another type
        /// returns false.
        /// </summary>
        public static bool operator ==(InvoiceDiscountSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceDiscountSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceDiscountSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, InvoiceDiscountSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            unchecked
            {
                // One 397 multiply-XOR step over the base hash, unchecked so overflow wraps.
                return (base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name));
            }
        }
    }
}
