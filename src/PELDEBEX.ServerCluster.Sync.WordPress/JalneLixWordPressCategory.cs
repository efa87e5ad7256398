using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// JalneLix WordPress Category item class.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressCategory")]
    public class JalneLixWordPressCategory : JalneLixWordPressEntity<WordPressCategory>, IEquatable<JalneLixWordPressCategory>
    {
        /// <summary>
        /// WordPress category path.
        /// </summary>
        [DataMember]
        [Field("Path")]
        public string Path { get; set; }

        #region IEquatable

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="other">other instance</param>
        /// <returns>result</returns>
        public bool Equals(JalneLixWordPressCategory other)
        {
            // The generic base fields are compared first. This relies on base.Equals returning
            // false for a null other.
            if (!base.Equals(other))
                return false;

            // Path is compared by ordinal string value, so null and empty differ.
            return Path == other.Path;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">other instance</param>
        /// <returns>result</returns>
        public override bool Equals(object obj)
        {
            // The same reference is trivially equal.
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // The exact type is required, so an JalneLixWordPressCategoryHistory never equals a
            // plain JalneLixWordPressCategory with the same fields, and symmetry holds both ways.
            if (obj.GetType() != GetType())
                return false;

            var o = (JalneLixWordPressCategory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (JalneLixWordPressCategory obj1, JalneLixWordPressCategory obj2)
        {
            // The casts to object force a reference comparison and prevent operator recursion.
            if ((object)obj1 == (object)obj2)
                return true;

            // Exactly one null operand means unequal.
            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator != (JalneLixWordPressCategory obj1, JalneLixWordPressCategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (JalneLixWordPressCategory obj1, object obj2)
        {
            // This handles an object-typed right side through Equals(object) and its type check.
            if ((object)obj1 == obj2)
                return true;

            if ((object)obj1 == null || obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator != (JalneLixWordPressCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, JalneLixWordPressCategory obj2)
        {
            // The operands are swapped so the non-null typed side runs Equals(object).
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
        public static bool operator != (object obj1, JalneLixWordPressCategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The base hash is extended by Path only, matching what Equals adds. A changed Path
            // changes the hash.
            var result = base.GetHashCode();
            // Multiplying by 397 before the XOR spreads the base hash. Overflow wraps in an
            // unchecked context.
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Path);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// JalneLix WordPress Category history class.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixWordPressCategoryHistory : JalneLixWordPressCategory, IHistoryBase
    {
        /// <summary>
        /// Original id.
        /// </summary>
        /// <remarks>
        /// It keeps original id same as header pair's HisotryOriginalId.
        /// It will speedup the history related SQL.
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
        /// Equals
        /// </summary>
        /// <param name="other">other instance</param>
        /// <returns>result</returns>
        public bool Equals(JalneLixWordPressCategoryHistory other)
        {
            // All item fields from the base are compared first, then the history fields. This
            // relies on base.Equals returning false for a null other.
            if (!base.Equals(other))
                return false;

            // History entries with identical item data still differ by OriginalId or operation.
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
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // The exact type check keeps a history entry from equalling its base item type.
            if (obj.GetType() != GetType())
                return false;

            var o = (JalneLixWordPressCategoryHistory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (JalneLixWordPressCategoryHistory obj1, JalneLixWordPressCategoryHistory obj2)
        {
            // The casts to object keep this a reference check and avoid recursion.
            if ((object)obj1 == (object)obj2)
                return true;

            // A null against a non-null entry is unequal.
            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator != (JalneLixWordPressCategoryHistory obj1, JalneLixWordPressCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (JalneLixWordPressCategoryHistory obj1, object obj2)
        {
            // An object-typed right side is compared via Equals(object), so the type check
            // applies.
            if ((object)obj1 == obj2)
                return true;

            if ((object)obj1 == null || obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator != (JalneLixWordPressCategoryHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, JalneLixWordPressCategoryHistory obj2)
        {
            // The operands are reversed so the typed, non-null history entry performs the
            // comparison.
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
        public static bool operator != (object obj1, JalneLixWordPressCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The hash must include the same fields as Equals. Mutating an entry held in a hash
            // set loses it.
            var result = base.GetHashCode();
            // Each extra field is folded in with a multiply by 397 and an XOR, wrapping on
            // overflow in an unchecked context.
            result = (result * 397) ^ OriginalId.GetHashCode();
            result = (result * 397) ^ Operation.GetHashCode();
            return result;
        }

        #endregion
    }
}
