/*
 * Pairs a caption key with a time span and gives the pair value semantics: two instances are equal
 * when both the key and the span match, and the hash code combines the same two fields. ToString
 * returns the text LanguageService gives for the key, so anything showing the object through
 * ToString gets that text rather than the key. The typed Equals compares the fields, while the
 * object overload and the three pairs of equality operators do reference and null checks first and
 * then delegate to it. Both fields are readonly and set only in the constructor.
 */
using System;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// ReminderDuration class.
    /// </summary>
    public class ReminderDuration
    {
        #region Member Variables

        private readonly string m_sCaptionKey;
        private readonly TimeSpan m_cTimeSpan;

        #endregion

        #region Properties

        /// <summary>
        /// Caption Key
        /// </summary>
        public string CaptionKey { get { return m_sCaptionKey; } }

        /// <summary>
        /// Time span
        /// </summary>
        public TimeSpan TimeSpan { get { return m_cTimeSpan; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="captionKey">Caption key</param>
        /// <param name="timeSpan">Timespan</param>
        public ReminderDuration(string captionKey, TimeSpan timeSpan)
        {
            m_sCaptionKey = captionKey;
            m_cTimeSpan = timeSpan;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// ToString method.
        /// </summary>
        /// <returns>Caption of the duration</returns>
        public override string ToString()
        {
            // The key is looked up on every call, so the shown text follows whatever
            // LanguageService returns at that moment.
            return LanguageService.GetString(CaptionKey);
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>Hashcode</returns>
        public override int GetHashCode()
        {
            // The caption key's hash is passed into the time span's GetObjectHashCode call, so
            // both fields feed the result, matching the two fields that Equals compares.
            int hashCode = this.CaptionKey.GetObjectHashCode();
            hashCode = this.TimeSpan.GetObjectHashCode(hashCode);

            return hashCode;
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="other">other</param>
        /// <returns>True/False</returns>
        public bool Equals(ReminderDuration other)
        {
            // The same instance short-circuits before any field comparison.
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // The cast selects the ReminderDuration == overload, which settles the null case with
            // ReferenceEquals alone and never calls back into Equals, so no recursion occurs.
            if (other == (ReminderDuration)null)
            {
                return false;
            }

            // Both parts must match: the same key with spans of 1 and 2 hours is unequal.
            return this.CaptionKey.EqualTo(other.CaptionKey)
                && this.TimeSpan.EqualTo(other.TimeSpan);
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">other</param>
        /// <returns>True/False</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required, so a subclass instance never equals a base
            // instance, and any other object, such as a string, yields false.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ReminderDuration other = (ReminderDuration)obj;
            // obj is now known to be non-null and of this type, so the typed overload only has to
            // compare the fields.
            return this.Equals(other);
        }

        /// <summary>
        /// op_Equality
        /// </summary>
        /// <param name="obj1">obj1</param>
        /// <param name="obj2">obj2</param>
        /// <returns>True/False</returns>
        public static bool operator ==(ReminderDuration obj1, ReminderDuration obj2)
        {
            // Two nulls are equal through the reference check; exactly one null gives false
            // without calling Equals.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// op_Notequality
        /// </summary>
        /// <param name="obj1">obj1</param>
        /// <param name="obj2">obj2</param>
        /// <returns>True/False</returns>
        public static bool operator !=(ReminderDuration obj1, ReminderDuration obj2)
        {
            // The negation of the matching == overload, so each pair of operators always gives
            // opposite results.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// op_Equality
        /// </summary>
        /// <param name="obj1">obj1</param>
        /// <param name="obj2">obj2</param>
        /// <returns>True/False</returns>
        public static bool operator ==(ReminderDuration obj1, object obj2)
        {
            // Used when the right operand is typed as object; it calls Equals(object), so the
            // exact type check applies, and comparing with a boxed TimeSpan gives false.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// op_Notequality
        /// </summary>
        /// <param name="obj1">obj1</param>
        /// <param name="obj2">obj2</param>
        /// <returns>True/False</returns>
        public static bool operator !=(ReminderDuration obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// op_Equality
        /// </summary>
        /// <param name="obj1">obj1</param>
        /// <param name="obj2">obj2</param>
        /// <returns>True/False</returns>
        public static bool operator ==(object obj1, ReminderDuration obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Equality is checked from the ReminderDuration side because obj1 may be of any type,
            // so the result matches the (ReminderDuration, object) overload with the operands
            // swapped.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// op_Notequality
        /// </summary>
        /// <param name="obj1">obj1</param>
        /// <param name="obj2">obj2</param>
        /// <returns>True/False</returns>
        public static bool operator !=(object obj1, ReminderDuration obj2)
        {
            // As with the other != operators, this is the plain negation, so null != null is
            // false.
            return !(obj1 == obj2);
        }

        #endregion
    }
}
