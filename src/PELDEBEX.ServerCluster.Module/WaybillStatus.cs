/*
 * Describes a waybill status with a name, a color string, a default flag and an order index, and
 * gives it value equality. Equals(object) accepts only an object of exactly the same runtime type
 * and then hands off to the typed Equals. The typed Equals asks ObjectBase.Equals first and then
 * compares the four properties. The operators handle identity and null before calling Equals, and
 * GetHashCode folds the same four properties into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [ItemAttribute("WaybillStatus")]
    [DataContract]
    [Serializable]
    public class WaybillStatus : ObjectBase, IEquatable<WaybillStatus>, IName, IDefault, IOrderIndex
    {
        [Field("Name")]
        [DataMember]
        public string Name { get; set; }

        [Field("Color")]
        [DataMember]
        public string Color { get; set; }

        [Field("IsDefault")]
        [DataMember]
        public bool IsDefault { get; set; }

        [Field("OrderIndex")]
        [DataMember]
        public int OrderIndex { get; set; }

        /// <summary>
        /// Returns Name as it is, so a status with no name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public bool Equals(WaybillStatus other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return
                Name == other.Name &&
                Color == other.Color &&
                IsDefault == other.IsDefault &&
                OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // This is an exact type match rather than an "is" test, so a WaybillStatusHistory with
            // the same shared values still compares unequal here. That keeps the check symmetric
            // between base and derived objects.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WaybillStatus)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillStatus obj1, WaybillStatus obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Casting to object forces a reference comparison; comparing the typed operands with
            // == would call this operator again and recurse.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillStatus obj1, WaybillStatus obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With object on one side, a WaybillStatus can be compared with an untyped value, and the
        /// call lands on the virtual Equals(object) and its type check.
        /// </summary>
        public static bool operator ==(WaybillStatus obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillStatus obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillStatus obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WaybillStatus obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply-by-397 and XOR chain wrap on overflow instead of
            // throwing. For example, a running value of 2 with IsDefault true (hash 1) gives 794 ^
            // 1 = 795, and OrderIndex 3 then gives 315615 ^ 3 = 315612.
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Color);
                hashCode = (hashCode * 397) ^ IsDefault.GetHashCode();
                hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();
                return hashCode;
            }
        }
    }
}
