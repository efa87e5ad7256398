using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress calendar item header pair history class.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressCalendarHeaderPairHistory : WordPressCalendarHeaderPair, IHistoryBase
    {
        /// <summary>
        /// Original id.
        /// </summary>
        /// <remarks>
        /// It need keep original id for keeping header pair history's integraty, also can easy the query task.
        /// </remarks>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Access operation.
        /// </summary>
        [DataMember]
        public AccessOperation Operation { get; set; }

        #region IEquatable

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other">other instance</param>
        /// <returns>result</returns>
        public bool Equals(WordPressCalendarHeaderPairHistory other)
        {
            // The base pair comparison runs first; this type adds only the history fields. It
            // relies on base.Equals returning false for a null other.
            if (!base.Equals(other))
                return false;

            // Two history records for the same pair differ if they carry a different OriginalId or
            // a different operation.
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">other instance</param>
        /// <returns>result</returns>
        public override bool Equals(object obj)
        {
            // A reference match needs no field comparison.
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // The exact type must match, so a history record never equals a plain header pair with
            // the same ids.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressCalendarHeaderPairHistory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left object</param>
        /// <param name="obj2">right object</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCalendarHeaderPairHistory obj1, WordPressCalendarHeaderPairHistory obj2)
        {
            // The casts to object give a reference check and avoid recursing into this operator.
            if ((object)obj1 == (object)obj2)
                return true;

            // Exactly one null operand means not equal.
            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        /// <param name="obj1">left object</param>
        /// <param name="obj2">right object</param>
        /// <returns>result</returns>
        public static bool operator != (WordPressCalendarHeaderPairHistory obj1, WordPressCalendarHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left object</param>
        /// <param name="obj2">right object</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCalendarHeaderPairHistory obj1, object obj2)
        {
            // This is used when the right operand is typed as object. Equality is decided by
            // Equals(object) and its exact-type check.
            if ((object)obj1 == obj2)
                return true;

            if ((object)obj1 == null || obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        /// <param name="obj1">left object</param>
        /// <param name="obj2">right object</param>
        /// <returns>result</returns>
        public static bool operator != (WordPressCalendarHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, WordPressCalendarHeaderPairHistory obj2)
        {
            // The operands are reversed so the typed, non-null side performs Equals(object).
            if (obj1 == (object)obj2)
                return true;

            if (obj1 == null || (object)obj2 == null)
                return false;

            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator != (object obj1, WordPressCalendarHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The hash must cover the same fields as Equals. A mutated record in a hash set will
            // no longer be found.
            var result = base.GetHashCode();
            // The 397 multiply-XOR chain wraps on overflow in an unchecked context. The field
            // order matters to the result.
            result = (result * 397) ^ OriginalId.GetHashCode();
            result = (result * 397) ^ Operation.GetHashCode();
            return result;
        }

        #endregion
    }
}
