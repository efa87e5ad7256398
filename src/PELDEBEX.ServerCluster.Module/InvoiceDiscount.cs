/*
 * A named discount that is either a percentage or an amount. It carries IsDefault and OrderIndex
 * flags for its interfaces, and each property is tagged for data-contract serialization and the
 * Item/Field attributes. ToString builds a display label from Type. Equality and hashing follow
 * the same value-equality pattern as the company record across all five fields.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable, Item("InvoiceDiscount", false)]
    public class InvoiceDiscount : ObjectBase, IEquatable<InvoiceDiscount>, IDefault, IOrderIndex, IName
    {
        #region Attributes ------------------------
        private string _name;
        private InvoiceDiscountType _type;
        private decimal _value;
        private bool _isDefault;
        private int _orderIndex;
        #endregion

        [DataMember, Field("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember, Field("Type", Type=typeof(InvoiceDiscountType))]
        public InvoiceDiscountType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [DataMember, Field("Value")]
        public decimal Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember, Field("IsDefault")]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        [DataMember, Field("OrderIndex")]
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        #region Methods ------------------------
        public override string ToString()
        {
            // Percentage shows the value with a percent sign, so Name "Staff" with Value 10 gives
            // "Staff [10%]". Type Value prefixes a dollar sign, giving "Staff [$10]". Any other
            // Type shows only Name. The decimal is formatted with the current culture, so 2.5 can
            // appear as "2,5".
            if ((Type == InvoiceDiscountType.Percentage))
                return string.Format("{0} [{1}%]", Name, Value);
            else if (Type == InvoiceDiscountType.Value)
                return string.Format("{0} [${1}]", Name, Value);
            return Name;
        }

        #region IEquatable<InvoiceDiscount> Members
        public bool Equals(InvoiceDiscount other)
        {
            // The ObjectBase check must pass first. Value compares decimals numerically, so 1.0m
            // and 1.00m match.
            if (!base.Equals(other))
                return false;

            return Name == other.Name &&
                Type == other.Type &&
                Value == other.Value && 
                IsDefault == other.IsDefault && 
                OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Exact runtime type is required, so an InvoiceDiscountHistory never equals a plain
            // InvoiceDiscount here.
            if (obj.GetType() != this.GetType())
                return false;

            InvoiceDiscount p = (InvoiceDiscount)obj;
            return Equals(p);
        }

        public static bool operator ==(InvoiceDiscount obj1, InvoiceDiscount obj2)
        {
            // The same reference, or two nulls, gives true; a single null gives false.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceDiscount obj1, InvoiceDiscount obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets object-typed operands still reach value equality through Equals(object).
        /// </summary>
        public static bool operator ==(InvoiceDiscount obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj1.Equals(obj2));
        }

        public static bool operator !=(InvoiceDiscount obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceDiscount obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || obj2 == null)
                return false;

            return (obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, InvoiceDiscount obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
        
        public override int GetHashCode()
        {
            unchecked
            {
                // Folds the fields with multiply-by-397 then XOR, wrapping on overflow. Decimal
                // hashes ignore trailing zeros, which keeps the hash consistent with Value
                // equality.
                return ((((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name)) * 397 ^ Type.GetHashCode()) * 397 ^ Value.GetHashCode()) * 397 ^ IsDefault.GetHashCode()) * 397 ^ OrderIndex.GetHashCode();
            }
        }
        #endregion
    }
}
