using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Sync header of WordPress calendar item.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressCalendarSyncHeader : LongIdSyncHeader
    {
        /// <summary>
        /// Calendar subject.
        /// </summary>
        [DataMember]
        public string Subject { get; set; }

        /// <summary>
        /// Start time.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// End time.
        /// </summary>
        [DataMember]
        public DateTime EndTime { get; set; }

        #region IEquatable

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other">other instance</param>
        /// <returns>result</returns>
        public bool Equals(WordPressCalendarSyncHeader other)
        {
            // The inherited header fields are compared first. The reads of other below rely on
            // base.Equals returning false for null.
            if (!base.Equals(other))
                return false;

            // Only subject and the two times are compared here. Other calendar content is not part
            // of the header.
            return Subject == other.Subject && StartTime == other.StartTime && EndTime == other.EndTime;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">other instance</param>
        /// <returns>result</returns>
        public override bool Equals(object obj)
        {
            // The same reference is trivially equal.
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // The runtime types must be identical, so headers of a derived type never match this
            // one.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressCalendarSyncHeader)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCalendarSyncHeader obj1, WordPressCalendarSyncHeader obj2)
        {
            // The casts to object make this a reference comparison and prevent recursion into the
            // operator.
            if ((object)obj1 == (object)obj2)
                return true;

            // A null paired with a non-null header is unequal.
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
        public static bool operator != (WordPressCalendarSyncHeader obj1, WordPressCalendarSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCalendarSyncHeader obj1, object obj2)
        {
            // This overload covers a right-hand side typed as object and defers to Equals(object),
            // type check included.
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
        public static bool operator != (WordPressCalendarSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, WordPressCalendarSyncHeader obj2)
        {
            // The arguments are swapped so the non-null header calls Equals(object).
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
        public static bool operator != (object obj1, WordPressCalendarSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The hash uses the same fields as Equals, so equal headers give equal hashes. Setting
            // a field changes the hash.
            var result = base.GetHashCode();
            // Each field is folded in by multiplying by 397 and XORing, with wrap-around on
            // overflow in an unchecked context. Null Subject is handled by the helper.
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Subject);
            result = (result * 397) ^ StartTime.GetHashCode();
            result = (result * 397) ^ EndTime.GetHashCode();
            return result;
        }

        #endregion
    }
}
