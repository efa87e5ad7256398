/*
 * Carries a calendar-to-project link as a WordPressEntity, with the two long ids tagged by
 * WordPressMapping admin labels and by [DataMember]. The typed Equals checks the base entity and
 * then both ids. Equals(object) guards reference, null and exact type before delegating to it, and
 * the operators add null handling around those calls. GetHashCode combines the same values, so
 * hashing follows the fields Equals compares.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressCalendarToProject : WordPressEntity
    {
        #region Private Fields
        /// <summary>
        /// With [Serializable], binary serialization stores these private fields, while the data
        /// contract uses the [DataMember] properties.
        /// </summary>
        private long _calendarId;
        private long _projectId;
        #endregion

        #region Public Fields

        [WordPressMapping(AdminLabel = "calendarid")]
        [DataMember]
        public long CalendarId
        {
            get { return _calendarId; }
            set { _calendarId = value; }
        }

        [WordPressMapping(AdminLabel = "projectid")]
        [DataMember]
        public long ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        #endregion

        #region IEquatable Members

        public bool Equals(WordPressCalendarToProject other)
        {
            if (!base.Equals(other))
                return false;

            // Both ids must be equal and their order counts: CalendarId 1 with ProjectId 2 differs
            // from CalendarId 2 with ProjectId 1.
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
            // The runtime type must match exactly, so derived instances never compare equal to
            // this class.
            if (obj.GetType() != GetType()) return false;

            WordPressCalendarToProject o = (WordPressCalendarToProject)obj;
            // The static type of o picks the typed overload rather than this override, so there is
            // no recursion.
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToProject obj1, WordPressCalendarToProject obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // After the reference test, at most one side is null; a null on either side gives
            // false without calling Equals.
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
        (WordPressCalendarToProject obj1, WordPressCalendarToProject obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToProject obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // obj2 is typed object, so this reaches the Equals(object) override, and any obj2 that
            // is not exactly this type yields false there.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (WordPressCalendarToProject obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, WordPressCalendarToProject obj2)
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
        (object obj1, WordPressCalendarToProject obj2)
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
                // Example: if the base hash were 7 and CalendarId 1, then 7*397 = 2779 and 2779 ^
                // 1 = 2778. ProjectId's hash is folded in the same way.
                hashCode = (hashCode * 397) ^ CalendarId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectId.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
