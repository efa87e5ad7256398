using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Calendar item of WordPress.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressCalendar : WordPressEntity, IEquatable<WordPressCalendar>
    {
        /// <summary>
        /// Calendar subject.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "Subject")]
        #endregion
        public string Subject { get; set; }

        /// <summary>
        /// Start time.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "StartTime")]
        #endregion
        public DateTime StartTime { get; set; }

        /// <summary>
        /// End time.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "EndTime")]
        #endregion
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Location.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "Location")]
        #endregion
        public string Location { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        [DataMember]
        #region FieldMapping
        [WordPressMapping(AdminLabel = "Description")]
        #endregion
        public string Description { get; set; }

        #region IEquatable

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other">other instance</param>
        /// <returns>result</returns>
        public bool Equals(WordPressCalendar other)
        {
            // The base members are compared first, so only the calendar's own fields follow. The
            // reads of other below rely on base.Equals returning false for a null other.
            if (!base.Equals(other))
                return false;

            // Times compare by ticks and kind. Strings compare by ordinal value, so a null and an
            // empty Location count as different.
            return StartTime == other.StartTime &&
                Subject == other.Subject &&
                EndTime == other.EndTime &&
                Location == other.Location &&
                Description == other.Description;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">other instance</param>
        /// <returns>result</returns>
        public override bool Equals(object obj)
        {
            // A reference match skips the field comparison.
            if (ReferenceEquals(obj, this))
                return true;

            if (ReferenceEquals(obj, null))
                return false;

            // The exact runtime type must match, so a calendar never equals an instance of a
            // subclass or base class with the same fields. This keeps Equals symmetric across the
            // hierarchy.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressCalendar)obj;
            return Equals(o);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCalendar obj1, WordPressCalendar obj2)
        {
            // The casts to object force a reference comparison. Without them this overload would
            // call itself and recurse.
            if ((object)obj1 == (object)obj2)
                return true;

            // A null and a non-null operand are never equal, and Equals is never reached with a
            // null receiver.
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
        public static bool operator != (WordPressCalendar obj1, WordPressCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (WordPressCalendar obj1, object obj2)
        {
            // This overload is picked when the right side is typed as object. It sends the call
            // through Equals(object), so the exact-type check still applies.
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
        public static bool operator != (WordPressCalendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj1">left instance</param>
        /// <param name="obj2">right instance</param>
        /// <returns>result</returns>
        public static bool operator == (object obj1, WordPressCalendar obj2)
        {
            // The operands are swapped so the non-null calendar does the comparison through
            // Equals(object).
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
        public static bool operator != (object obj1, WordPressCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Get hash code.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // This must combine exactly the fields that Equals compares, so equal instances hash
            // alike. The properties are settable, so changing one while the instance sits in a
            // hash set or dictionary key loses it there.
            var result = base.GetHashCode();
            // Each step multiplies by 397 and XORs in the next field. In the default unchecked
            // context, overflow wraps instead of throwing. Null strings go through the helper
            // rather than being dereferenced.
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Subject);
            result = (result * 397) ^ StartTime.GetHashCode();
            result = (result * 397) ^ EndTime.GetHashCode();
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Location);
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Description);
            return result;
        }

        #endregion
    }
}
