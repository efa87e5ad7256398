/*
 * Describes a waybill discount entity with a name, type, value, default flag and order index, each
 * mapped by a lowercase admin label. Its equality and hash cover only these five properties and
 * ignore the inherited WordPressEntity ones. As a result, two discounts with different Id but the
 * same five values are equal and hash alike. Equals(object) and the == and != overloads all route
 * to Equals(WordPressWaybillDiscount).
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressWaybillDiscount : WordPressEntity, IEquatable<WordPressWaybillDiscount>
    {
        [WordPressMapping(AdminLabel = "Name")]
        [DataMember]
        public string Name { get; set; }
        
        [WordPressMapping(AdminLabel = "Type")]
        [DataMember]
        public WordPressWaybillDiscountType Type { get; set; }
        
        [WordPressMapping(AdminLabel = "Value")]
        [DataMember]
        public decimal Value { get; set; }

        [WordPressMapping(AdminLabel = "IsDefault")]
        [DataMember]
        public bool IsDefault { get; set; }

        [WordPressMapping(AdminLabel = "OrderIndex")]
        [DataMember]
        public int OrderIndex { get; set; }

        #region Equality Members

        public bool Equals(WordPressWaybillDiscount other)
        {
            if (ReferenceEquals(other, this))
                return true;
            // other == null resolves to this class's own operator, which answers from
            // ReferenceEquals without calling Equals, so there is no recursion.
            if (other == null)
                return false;

            // Value compares decimals numerically, so 5.0m and 5.00m match.
            return Name == other.Name && Type == other.Type && Value == other.Value && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            // The exact runtime type must match, so a derived discount type never equals a plain
            // one.
            if (obj.GetType() != GetType())
                return false;

            WordPressWaybillDiscount o = (WordPressWaybillDiscount) obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressWaybillDiscount obj1, WordPressWaybillDiscount obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillDiscount obj1, WordPressWaybillDiscount obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressWaybillDiscount obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillDiscount obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With the object on the left, Equals still runs on the WordPressWaybillDiscount side once
        /// both null checks pass.
        /// </summary>
        public static bool operator ==(object obj1, WordPressWaybillDiscount obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressWaybillDiscount obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Name seeds the hash; for example if Name hashed to 1 and Type to 2, the first
                // step gives 1 * 397 ^ 2 = 399, and later steps repeat the pattern.
                return ((((Name.GetObjectHashCode() * 397) ^ Type.GetHashCode()) * 397 ^ Value.GetHashCode()) * 397 ^
                        IsDefault.GetHashCode()) * 397 ^ OrderIndex.GetHashCode();
            }
        }

        #endregion
    }
}
