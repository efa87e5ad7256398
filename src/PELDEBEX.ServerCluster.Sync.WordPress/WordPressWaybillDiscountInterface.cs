/*
 * Declares the stored pairing record for waybill discount headers and a history subclass. The
 * pairing class has an empty body, so its state and equality come from HeaderIdPair<long>, and the
 * attribute gives it its item name. The history class adds OriginalId and Operation. Its
 * Equals(object) requires the exact runtime type and passes to the typed Equals. The typed Equals
 * compares the inherited pair before the two new fields. Each == and != overload reaches Equals
 * after reference and null checks.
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
    /// There are no members of its own. The stored item name is the only thing this class adds to
    /// HeaderIdPair&lt;long&gt;.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WordPressWaybillDiscountHeaderPair", false)]
    public class WordPressWaybillDiscountHeaderPair : HeaderIdPair<long>
    { }

    [Serializable]
    [DataContract]
    public class WordPressWaybillDiscountHeaderPairHistory : WordPressWaybillDiscountHeaderPair, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(WordPressWaybillDiscountHeaderPairHistory other)
        {
            if (!base.Equals(other)) return false;
            // OriginalId and Operation are compared only after the inherited pair comparison has
            // passed.
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact-type check means a plain discount pair and its history entry never compare
            // equal through this path.
            if (obj.GetType() != GetType()) return false;
            WordPressWaybillDiscountHeaderPairHistory o = (WordPressWaybillDiscountHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressWaybillDiscountHeaderPairHistory obj1, WordPressWaybillDiscountHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The object casts keep these as reference null tests. Two nulls were already caught
            // by ReferenceEquals and give true.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillDiscountHeaderPairHistory obj1, WordPressWaybillDiscountHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressWaybillDiscountHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillDiscountHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressWaybillDiscountHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            // The typed instance's Equals decides, so the result does not depend on which side
            // holds the object-typed operand.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressWaybillDiscountHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The inherited hash and OriginalId's hash are each multiplied by 397 and XORed side
            // by side with Operation's hash. With hashes of 2, 3 and 1 the result is 794 ^ 1191 ^
            // 1 = 1980.
            return base.GetHashCode() * 397 ^ OriginalId.GetHashCode() * 397 ^ Operation.GetHashCode();
        }
    }
    #endregion
}
