/*
 * Describes a named payment term with a due-day count, a default flag and a sort position. It
 * carries Item and Field attributes and is marked DataMember for data-contract serialization.
 * Value equality covers the ObjectBase state plus all four properties. Equals(object) filters
 * identity, null and exact type, then the typed Equals compares fields, and every == and !=
 * overload routes into one of these. GetHashCode mixes the same four properties into the base
 * hash, so equal instances hash alike provided the base does.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Refs

    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;
    #endregion

    [Serializable]
    [DataContract]
    [Item("InvoiceTerm")]
    public class InvoiceTerm : ObjectBase, IEquatable<InvoiceTerm>, IDefault, IOrderIndex, IName
    {
        private string _name;

        /// <summary>
        /// No range check: zero or negative values are stored as given.
        /// </summary>
        private int _dueDay;

        private bool _isDefault;

        private int _orderIndex;

        [Field("Name")]
        [DataMember]
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }

        [DataMember]
        [Field("DueDay")]
        public int DueDay
        {
            get
            {
                return this._dueDay;
            }

            set
            {
                this._dueDay = value;
            }
        }

        [Field("IsDefault")]
        [DataMember]
        public bool IsDefault
        {
            get
            {
                return this._isDefault;
            }

            set
            {
                this._isDefault = value;
            }
        }

        [DataMember]
        [Field("OrderIndex")]
        public int OrderIndex
        {
            get
            {
                return this._orderIndex;
            }

            set
            {
                this._orderIndex = value;
            }
        }

        public override string ToString()
        {
            // Returns null when Name has never been set, since nothing here initializes it.
            return this.Name;
        }

        #region Operators

        public bool Equals(InvoiceTerm other)
        {
            if (!base.Equals((ObjectBase)other))
            {
                return false;
            }

            // Name uses string ==, an ordinal comparison under which two nulls are equal. Passing
            // a subclass instance here compares only these fields plus the base ones.
            return this.Name == other.Name && this.DueDay == other.DueDay && this.IsDefault == other.IsDefault && this.OrderIndex == other.OrderIndex;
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

            // A history subclass instance fails this check, so it never equals a plain InvoiceTerm
            // through Equals(object).
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceTerm)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceTerm obj1, InvoiceTerm obj2)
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

        public static bool operator !=(InvoiceTerm obj1, InvoiceTerm obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceTerm obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj2 is typed object, so this is a reference null test that keeps a null from
            // reaching Equals(object).
            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceTerm obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceTerm obj2)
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

        public static bool operator !=(object obj1, InvoiceTerm obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Bool and int hashes are the values themselves (true is 1, false 0), so with
            // IsDefault true and OrderIndex 3 the last two steps are (x*397 ^ 1)*397 ^ 3. Every
            // property is settable and feeds the hash, so change none while the instance sits in a
            // hash-based collection.
            return (((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(this.Name)) * 397 ^ this.DueDay.GetHashCode()) * 397 ^ this.IsDefault.GetHashCode()) * 397 ^ this.OrderIndex.GetHashCode();
        }

        #endregion
    }
}
