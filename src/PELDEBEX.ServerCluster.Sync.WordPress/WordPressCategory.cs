using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Category item of WordPress.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressCategory : WordPressEntity, IEquatable<WordPressCategory>
    {
        /// <summary>
        /// Category name.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "Name")]
        #endregion
        public string Name { get; set; }

        /// <summary>
        /// Category relative path.
        /// </summary>
        /// <remarks>
        /// Path is delimitered with back slash.
        /// </remarks>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "Path")]
        #endregion
        public string Path { get; set; }

        /// <summary>
        /// Use users.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "SharedUsers")]
        #endregion
        public IList<long> SharedUsers { get; set; }

        /// <summary>
        /// Parent category id.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "ParentId")]
        #endregion
        public long ParentId { get; set; }

        /// <summary>
        /// Comment.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "Comment")]
        #endregion
        public string Comment { get; set; }

        /// <summary>
        /// SharedUsers starts as an empty list so the equality and hash helpers see a list.
        /// DataContractSerializer does not run constructors, so a deserialized instance gets
        /// SharedUsers only from the data.
        /// </summary>
        public WordPressCategory()
        {
            SharedUsers = new List<long>();
        }

        #region IEquatable

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other">other instance</param>
        /// <returns>result</returns>
        public bool Equals(WordPressCategory other)
        {
            // The base entity fields are compared first. The member reads below rely on
            // base.Equals returning false for a null other.
            if (!base.Equals(other))
                return false;

            // SharedUsers is compared through the list helper by content, not by reference. The
            // two lists may be different instances yet still equal.
            return Name == other.Name && Path == other.Path &&
                EquatableUtils.IsListEqual(SharedUsers, other.SharedUsers) &&
                ParentId == other.ParentId && Comment == other.Comment;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">other instance</param>
        /// <returns>result</returns>
        public override bool Equals(object obj)
        {
            // The same reference short-circuits to true.
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // An exact runtime type match is required, so a subclass instance never equals a plain
            // category.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressCategory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCategory obj1, WordPressCategory obj2)
        {
            // The casts to object keep this a reference check instead of recursing into the
            // operator.
            if ((object)obj1 == (object)obj2)
                return true;

            // Exactly one null operand yields false.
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
        public static bool operator != (WordPressCategory obj1, WordPressCategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCategory obj1, object obj2)
        {
            // The right side is typed as object here. The comparison still goes through
            // Equals(object) and its type check.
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
        public static bool operator != (WordPressCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, WordPressCategory obj2)
        {
            // The operands are swapped so the category, not the object, drives Equals(object).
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
        public static bool operator != (object obj1, WordPressCategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The hash must mirror the fields of Equals. SharedUsers goes through the list hash
            // helper to match the content comparison used by IsListEqual.
            var result = base.GetHashCode();
            // Multiply by 397 and XOR each field, wrapping on overflow in an unchecked context.
            // Editing SharedUsers or any property changes the hash.
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Name);
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Path);
            result = (result * 397) ^ EquatableUtils.GetListHashCode(SharedUsers);
            result = (result * 397) ^ ParentId.GetHashCode();
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Comment);
            return result;
        }

        #endregion
    }
}
