using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Sync header of WordPress category item.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressCategorySyncHeader : LongIdSyncHeader
    {
        /// <summary>
        /// Category path.
        /// </summary>
        /// <remarks>
        /// Path is delimited with '\'.
        /// </remarks>
        [DataMember]
        public string Path
        {
            get
            {
                return m_path;
            }
            // Setting Path also recomputes Level, so Path and Level stay in step unless Level is
            // assigned afterwards.
            set
            {
                m_path = value;

                // Empty segments are dropped, so leading, trailing or doubled backslashes do not
                // add levels. For example, "a\b\c" gives 3 and "\a\\b\" gives 2.
                var parts = value?.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                // A null path counts as level 1, the root. An empty string splits to no parts and
                // gives 0.
                Level = parts != null ? parts.Length : 1;
            }
        }
        /// <summary>
        /// This is the backing field for Path. It is written only through the setter so Level is
        /// kept derived from it.
        /// </summary>
        private string m_path = null;

        /// <summary>
        /// Owner id.
        /// </summary>
        [DataMember]
        public Guid OwnerId { get; set; }

        /// <summary>
        /// Category level.
        /// </summary>
        /// <remarks>
        /// Root level is 1.
        /// </remarks>
        [DataMember]
        public int Level { get; set; }

        #region IEquatable

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other">other instance</param>
        /// <returns>result</returns>
        public bool Equals(WordPressCategorySyncHeader other)
        {
            // The inherited header fields are compared first. This relies on base.Equals returning
            // false for a null other.
            if (!base.Equals(other))
                return false;

            // Level is compared alongside Path because it is stored separately and can differ if
            // it is set directly.
            return Path == other.Path && OwnerId == other.OwnerId && Level == other.Level;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">other instance</param>
        /// <returns>result</returns>
        public override bool Equals(object obj)
        {
            // The same reference is equal without comparing fields.
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Exact type equality keeps subclasses from matching this header.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressCategorySyncHeader)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCategorySyncHeader obj1, WordPressCategorySyncHeader obj2)
        {
            // The casts to object give a reference check and avoid calling this operator
            // recursively.
            if ((object)obj1 == (object)obj2)
                return true;

            // A null and a non-null header are unequal.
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
        public static bool operator != (WordPressCategorySyncHeader obj1, WordPressCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCategorySyncHeader obj1, object obj2)
        {
            // The right side is typed as object and is compared through Equals(object), type check
            // included.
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
        public static bool operator != (WordPressCategorySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, WordPressCategorySyncHeader obj2)
        {
            // The operands are swapped so the typed, non-null header calls Equals(object).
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
        public static bool operator != (object obj1, WordPressCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The hash covers the same fields as Equals. Changing Path alters both Path's and
            // Level's contribution.
            var result = base.GetHashCode();
            // Fields are folded by multiplying by 397 and XORing, wrapping on overflow in an
            // unchecked context. A null Path is handled by the helper.
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Path);
            result = (result * 397) ^ OwnerId.GetHashCode();
            result = (result * 397) ^ Level.GetHashCode();
            return result;
        }

        #endregion
    }
}
