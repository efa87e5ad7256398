/*
 * Defines a tax record, a history record derived from it, and a sync header that carries a tax
 * name, each with value equality. Equality is layered: each class's typed Equals first calls the
 * base type's Equals and then compares its own fields, and GetHashCode extends the base hash in
 * the same order. Equals(object) accepts only the exact runtime type, so a Tax and a TaxHistory
 * never compare equal, even with the same fields. Three pairs of ==/!= overloads per class
 * (typed/typed, typed/object, object/typed) all reduce to these Equals methods.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
    /// <summary>
    /// Equality and hashing both cover Name, Rate, IsDefault and OrderIndex on top of whatever
    /// ObjectBase compares, which keeps equal instances on equal hash codes.
    /// </summary>
    [Item("Tax",false)]
    [DataContract]
    [Serializable]
    public class Tax : ObjectBase, IDefault, IOrderIndex, IName, IEquatable<Tax>
    {
        private string _name;
        private decimal _rate;
        private bool _isDefault;
        private int _orderIndex;

        [Field("Name")]
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        [Field("Rate")]
        public decimal Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        [DataMember]
        [Field("IsDefault")]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        [Field("OrderIndex")]
        [DataMember]
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        public bool Equals(Tax other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // Name uses string ==, so two null names count as equal; Rate compares decimal values,
            // so 1.0 and 1.00 are equal.
            return Name == other.Name && Rate == other.Rate && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            var result = ReferenceEquals(this, obj);

            if (result)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // The exact type check rejects subclasses: a TaxHistory passed to a plain Tax's
            // Equals(object) returns false here.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (Tax) obj;

            // The static type of o is Tax, so this calls the typed Equals(Tax) overload, not this
            // method again.
            return Equals(o);
        }

        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        // region Public Operators

        public static bool operator ==(Tax obj1, Tax obj2)
        {
            // ReferenceEquals is used instead of == because == on these operand types would call
            // this operator again and recurse; two nulls end here as equal.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // After the reference check, exactly one null operand means unequal, so Equals is
            // never called on null.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(Tax obj1, Tax obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        public static bool operator ==(Tax obj1, object obj2)
        {
            // With one side typed only as object, the comparison goes through Equals(object), so
            // its runtime type check applies.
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

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(Tax obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        public static bool operator ==(object obj1, Tax obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // The operands are swapped so the call is made on the Tax side, which is known to be
            // non-null and to have the Tax Equals.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(object obj1, Tax obj2)
        {
            return !(obj1 == obj2);
        }
        //end region

        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 and XORs in the next field; with base
            // hash 1 and Name hash 2 the first step gives 1*397 ^ 2 = 399. The products can
            // overflow int, which wraps in the default unchecked context.
            return (((base.GetHashCode()*397 ^ EquatableUtils.GetObjectHashCode(Name))*397 ^ Rate.GetHashCode())*397 ^
                    IsDefault.GetHashCode())*397 ^ OrderIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Adds OriginalId and Operation to a Tax; equality and hashing extend the Tax versions rather
    /// than replacing them.
    /// </summary>
    [DataContract]
    [Serializable]
    public class TaxHistory : Tax, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(TaxHistory other)
        {
            // other has static type TaxHistory, which converts to Tax, so this binds to
            // Tax.Equals(Tax) and checks all Tax fields before the history fields.
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            var result = ReferenceEquals(this, obj);

            if (result)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // The exact type match keeps a TaxHistory from equalling a further subclass or a plain
            // Tax.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (TaxHistory)obj;

            return Equals(o);
        }

        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        // region Public Operators

        public static bool operator ==(TaxHistory obj1, TaxHistory obj2)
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

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(TaxHistory obj1, TaxHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        public static bool operator ==(TaxHistory obj1, object obj2)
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

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(TaxHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        public static bool operator ==(object obj1, TaxHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(object obj1, TaxHistory obj2)
        {
            return !(obj1 == obj2);
        }
        //end region

        public override int GetHashCode()
        {
            // Starts from the Tax hash, so the history hash already folds in the four Tax fields
            // and the ObjectBase part.
            return (base.GetHashCode()*397 ^ OriginalId.GetHashCode())*397 ^
                   Operation.GetHashCode();
        }
    }

    /// <summary>
    /// Adds a Name to the GuidIdSyncHeader fields and extends that type's equality and hash with
    /// it.
    /// </summary>
    [DataContract]
    [Serializable]
    public class TaxSyncHeader : GuidIdSyncHeader
    {
        private string _name;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Equals(TaxSyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // Name is compared through EquatableUtils.IsObjectEqual rather than string ==, unlike
            // Tax.
            return EquatableUtils.IsObjectEqual(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            var result = ReferenceEquals(this, obj);

            if (result)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (TaxSyncHeader) obj;

            return Equals(o);
        }

        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        // region Public Operators

        public static bool operator ==(TaxSyncHeader obj1, TaxSyncHeader obj2)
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

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(TaxSyncHeader obj1, TaxSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        public static bool operator ==(TaxSyncHeader obj1, object obj2)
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

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(TaxSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        public static bool operator ==(object obj1, TaxSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // The arguments are swapped as in Tax, so Equals runs on the non-null TaxSyncHeader.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Overloaded not-equal-to operator.
        /// </summary>
        public static bool operator !=(object obj1, TaxSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        //end region

        public override int GetHashCode()
        {
            // Combines the base hash with the Name hash using the same 397 multiplier as the other
            // classes, and Name's hash comes from EquatableUtils.GetObjectHashCode to match the
            // helper used in Equals.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
        }
    }
}
