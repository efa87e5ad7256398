using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress category item header pair history class.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressCategoryHeaderPairHistory : WordPressCategoryHeaderPair, IHistoryBase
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
        public bool Equals(WordPressCategoryHeaderPairHistory other)
        {
            // Pair fields from the base are compared first. This relies on base.Equals returning
            // false for a null other.
            if (!base.Equals(other))
                return false;

            // Records of the same pair are told apart by OriginalId and operation.
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">other instance</param>
        /// <returns>result</returns>
        public override bool Equals(object obj)
        {
            // Identity means equality.
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // The exact type must match, so a history record never equals a plain category header
            // pair.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressCategoryHeaderPairHistory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left object</param>
        /// <param name="obj2">right object</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCategoryHeaderPairHistory obj1, WordPressCategoryHeaderPairHistory obj2)
        {
            // The casts to object avoid recursing into this operator.
            if ((object)obj1 == (object)obj2)
                return true;

            // A single null operand makes the pair unequal.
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
        public static bool operator != (WordPressCategoryHeaderPairHistory obj1, WordPressCategoryHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left object</param>
        /// <param name="obj2">right object</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCategoryHeaderPairHistory obj1, object obj2)
        {
            // An object-typed right side is routed through Equals(object), including its
            // exact-type check.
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
        public static bool operator != (WordPressCategoryHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, WordPressCategoryHeaderPairHistory obj2)
        {
            // The arguments are reversed so the typed, non-null instance performs the comparison.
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
        public static bool operator != (object obj1, WordPressCategoryHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The fields match those in Equals so equal records hash alike. Mutating a record in a
            // hash set loses it.
            var result = base.GetHashCode();
            // The 397 multiply-XOR chain wraps on overflow in an unchecked context.
            result = (result * 397) ^ OriginalId.GetHashCode();
            result = (result * 397) ^ Operation.GetHashCode();
            return result;
        }

        #endregion
    }
}
