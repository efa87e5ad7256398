/*
 * Links a calendar to a project by their long identifiers, deriving from
 * JalneLixWordPressObject<WordPressCalendarToProject>, with value equality over the base object
 * plus the two ids. Equals(object) filters on reference, null and exact type before calling the
 * typed Equals. The three == overloads cover typed, object-on-the-right and object-on-the-left
 * comparisons, each != negates them, and GetHashCode mixes the same ids.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressCalendarToProject", false)]
    public class JalneLixWordPressCalendarToProject : JalneLixWordPressObject<WordPressCalendarToProject>, IEquatable<JalneLixWordPressCalendarToProject>
    {
        #region Private Fields
        /// <summary>
        /// Both ids default to zero until set, and nothing in this class rejects zero or negative
        /// values.
        /// </summary>
        private long _calendarId;
        private long _projectId;
        #endregion

        #region Public Fields

        [Field("CalendarId")]
        [DataMember]
        public long CalendarId
        {
            get { return _calendarId; }
            set { _calendarId = value; }
        }

        [DataMember]
        [Field("ProjectId")]
        public long ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        #endregion

        #region IEquatable Members

        public bool Equals(JalneLixWordPressCalendarToProject other)
        {
            if (!base.Equals(other))
                return false;

            // Each id is compared only with its counterpart, so a link with the two ids swapped is
            // a different link.
            return CalendarId == other.CalendarId && ProjectId == other.ProjectId;
        }

        #endregion

        #region Override Members
        /// <summary>
        /// Override Equals method
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Different runtime types are unequal here, which also rejects subclass instances such
            // as the history record.
            if (obj.GetType() != GetType()) return false;

            JalneLixWordPressCalendarToProject o = (JalneLixWordPressCalendarToProject)obj;
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendarToProject obj1, JalneLixWordPressCalendarToProject obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // Reached only when the references differ, so a null on either side returns false
            // before Equals could be called on it.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (JalneLixWordPressCalendarToProject obj1, JalneLixWordPressCalendarToProject obj2)
        {
            // Defined through ==, so the two operators cannot disagree, including when an operand
            // is null.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendarToProject obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // obj2 is typed object, so this calls the Equals(object) override, which applies the
            // runtime type check first.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (JalneLixWordPressCalendarToProject obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, JalneLixWordPressCalendarToProject obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (object obj1, JalneLixWordPressCalendarToProject obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Generate a Hashcode
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                // Example, if the base hash were 0 with CalendarId 5 and ProjectId 2: long 5
                // hashes to 5, so 0*397 ^ 5 = 5; then 5*397 = 1985 and 1985 ^ 2 = 1987. With the
                // ids swapped, 2*397 ^ 5 = 799.
                hashCode = (hashCode * 397) ^ CalendarId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectId.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
