/*
 * Declares the waybill header pair as a HeaderIdPair keyed by Int64, and a history record that
 * adds the original identifier and the access operation. The history type layers its equality on
 * the inherited comparison: Equals first asks the base, then compares OriginalId and Operation.
 * Equals(object) and the == and != overloads route to that method. Its hash mixes the base hash
 * with the two added properties in the same order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [ItemAttribute("WordPressWaybillHeaderPair", false)]
    public class WordPressWaybillHeaderPair : HeaderIdPair<Int64> { }

    [Serializable]
    [DataContract]
    public class WordPressWaybillHeaderPairHistory : WordPressWaybillHeaderPair, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        #region Equality Members

        public bool Equals(WordPressWaybillHeaderPairHistory other)
        {
            // The added properties are read only after the base comparison has returned true.
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            // The exact runtime type must match, so a plain WordPressWaybillHeaderPair never
            // equals a history record with the same base values.
            if (obj.GetType() != GetType())
                return false;

            WordPressWaybillHeaderPairHistory o = (WordPressWaybillHeaderPairHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressWaybillHeaderPairHistory obj1, WordPressWaybillHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillHeaderPairHistory obj1, WordPressWaybillHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The object-typed overloads call Equals(object), so a right-hand value of any other type
        /// gives false.
        /// </summary>
        public static bool operator ==(WordPressWaybillHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressWaybillHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressWaybillHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked, so the repeated multiplication by 397 wraps instead of throwing in a
                // checked build.
                return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
            }
        }

        #endregion
    }
}
