/*
 * Turns a waybill tax into a history entry by adding public Name, Rate, WaybillId and OrderIndex
 * data members, plus OriginalId and an AccessOperation value. The four public properties are
 * separate members from WaybillTax's private field-mapped ones, which this class cannot reach, so
 * setting one never changes the other. Equality first runs WaybillTax.Equals (the ObjectBase part
 * and Tax), then compares the six added properties. GetHashCode adds the same six to the
 * WaybillTax hash.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Waybill tax history.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WaybillTaxHistory : WaybillTax, IHistoryBase
    {
        /// <summary>
        /// Declared with new as members of this class alone. Name here is a string and Rate an int,
        /// independent of the private Name and Rate in WaybillTax.
        /// </summary>
        [DataMember]
        new public string Name { get; set;}

        [DataMember]
        new public int Rate { get; set;}

        [DataMember]
        new public Guid WaybillId {get;set;}

        [DataMember]
        new public int OrderIndex {get;set;}

        /// <summary>
        /// Like the four properties above, this is a data member with no Field attribute.
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(WaybillTaxHistory other)
        {
            // base.Equals(other) resolves to WaybillTax.Equals(WaybillTax), so Tax and the
            // ObjectBase part must match before any history property is checked.
            if (!base.Equals(other))
            {
                return false;
            }
            // Name is compared with string ==, which is ordinal and case-sensitive; the && chain
            // stops at the first mismatch.
            return
                OriginalId == other.OriginalId &&
                Operation == other.Operation &&
                Name == other.Name &&
                Rate == other.Rate &&
                WaybillId == other.WaybillId &&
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
            // Because of the exact type test, a history entry never equals a plain WaybillTax
            // through Equals(object).
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WaybillTaxHistory)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillTaxHistory obj1, WaybillTaxHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillTaxHistory obj1, WaybillTaxHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WaybillTaxHistory obj1, object obj2)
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

        public static bool operator !=(WaybillTaxHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillTaxHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // obj1 is typed object, so obj2.Equals(obj1) reaches the Equals(object) override and
            // its type check.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WaybillTaxHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                hashCode = (hashCode * 397) ^ PELDEBEX.Utils.Common.EquatableUtils.GetObjectHashCode(Name);
                // Each step multiplies the running value by 397 and XORs in the next term,
                // wrapping on overflow. For example, a running value of 1 and a Rate of 6 give 397
                // ^ 6 = 395.
                hashCode = (hashCode * 397) ^ Rate.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillId.GetHashCode();
                hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();
                return hashCode;
            }
        }
    }
}
