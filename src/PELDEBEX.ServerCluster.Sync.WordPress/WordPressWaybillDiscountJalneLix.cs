/*
 * Defines a stored waybill discount record and a history subclass. The record wraps
 * WordPressWaybillDiscount data and keeps the discount's Name as a separate field. The history
 * subclass adds OriginalId and Operation on top of every record field. Equality follows one chain
 * in both classes: Equals(object) accepts only the exact runtime type and hands off to the typed
 * Equals. The typed Equals runs the base comparison first and then the class's own fields. Every
 * == and != overload reaches Equals after reference and null checks. Each GetHashCode multiplies
 * the base hash by 397 and XORs in its own fields.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Interface;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Record Object

    /// <summary>
    /// Local copy of a website shipment discount, stored under "JalneLixWordPressWaybillDiscount".
    /// Its name is kept as a field next to the wrapped discount data.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressWaybillDiscount", false)]
    public class JalneLixWordPressWaybillDiscount : JalneLixWordPressObject<WordPressWaybillDiscount>, IEquatable<JalneLixWordPressWaybillDiscount>
    {
        /// <summary>
        /// Name is stored as a separate field beside the wrapped discount, and equality compares
        /// it.
        /// </summary>
        [Field("Name")]
        [DataMember]
        public string Name { get; set; }

        public bool Equals(JalneLixWordPressWaybillDiscount other)
        {
            if (!base.Equals(other)) return false;
            // The comparison is ordinal and case-sensitive, and two null names count as equal. It
            // runs only after the wrapped-object comparison has passed.
            return Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Because the runtime type must match exactly, a history entry never equals a live
            // discount record through this path.
            if (obj.GetType() != GetType()) return false;
            JalneLixWordPressWaybillDiscount o = (JalneLixWordPressWaybillDiscount)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressWaybillDiscount obj1, JalneLixWordPressWaybillDiscount obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The casts to object make these reference null tests rather than calls back into this
            // operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressWaybillDiscount obj1, JalneLixWordPressWaybillDiscount obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressWaybillDiscount obj1, object obj2)
        {
            // When both sides are the same reference, or both are null, the result is true before
            // Equals runs.
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressWaybillDiscount obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressWaybillDiscount obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            // Equality is decided by the typed operand's Equals. A non-discount object fails its
            // type check and gives false.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressWaybillDiscount obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The wrapped-object hash is scaled by 397 before the Name hash is XORed in.
            // EquatableUtils is used so that a null Name can be hashed.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
        }
    }

    /// <summary>
    /// A history entry is the full discount record plus OriginalId and Operation. All inherited
    /// fields take part in its equality.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixWordPressWaybillDiscountHistory : JalneLixWordPressWaybillDiscount, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(JalneLixWordPressWaybillDiscountHistory other)
        {
            if (!base.Equals(other)) return false;
            // base.Equals resolves to the discount record's typed Equals, which checks the wrapped
            // data and Name before these two fields are compared by value.
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact-type check keeps history entries distinct from live records that carry
            // identical data.
            if (obj.GetType() != GetType()) return false;
            JalneLixWordPressWaybillDiscountHistory o = (JalneLixWordPressWaybillDiscountHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressWaybillDiscountHistory obj1, JalneLixWordPressWaybillDiscountHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            // Two null references were already caught by ReferenceEquals. Here a single null
            // operand gives false.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressWaybillDiscountHistory obj1, JalneLixWordPressWaybillDiscountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressWaybillDiscountHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressWaybillDiscountHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressWaybillDiscountHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressWaybillDiscountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each field scales the running hash before it is XORed in. With hashes of 2, 3 and 1
            // the steps are 794, 793, 314821, and finally 314820.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
    #endregion
}
