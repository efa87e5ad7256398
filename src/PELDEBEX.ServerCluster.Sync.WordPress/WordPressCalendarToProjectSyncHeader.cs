/*
 * Extends LongIdSyncHeader with the calendar and project ids of a calendar-to-project link, as
 * [DataMember] auto-properties. The typed Equals runs the header comparison before comparing the
 * ids, and Equals(object) screens reference, null and exact type. Each == overload handles nulls
 * before delegating, each != negates ==, and GetHashCode folds both ids into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressCalendarToProjectSyncHeader : LongIdSyncHeader
    {
        /// <summary>
        /// Auto-properties default to 0 until assigned, and no range is enforced on either id.
        /// </summary>
        [DataMember]
        public long CalendarId { get; set; }

        [DataMember]
        public long ProjectId { get; set; }

        #region IEquatable Members

        public bool Equals(WordPressCalendarToProjectSyncHeader other)
        {
            if (!base.Equals(other))
                return false;

            // Each id is compared only with its counterpart, so a header with the ids swapped is
            // not equal.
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
            // Different runtime types are unequal, which keeps this header apart from the contact
            // sync header and from any subclass.
            if (obj.GetType() != GetType()) return false;

            WordPressCalendarToProjectSyncHeader o = (WordPressCalendarToProjectSyncHeader)obj;
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToProjectSyncHeader obj1, WordPressCalendarToProjectSyncHeader obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Reached only with two distinct, non-null references; the typed Equals then applies
            // the base checks and the id checks.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (WordPressCalendarToProjectSyncHeader obj1, WordPressCalendarToProjectSyncHeader obj2)
        {
            // Negating == keeps both operators consistent, including for nulls.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToProjectSyncHeader obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (WordPressCalendarToProjectSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, WordPressCalendarToProjectSyncHeader obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Swapped so this class's override runs and checks obj1's runtime type.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (object obj1, WordPressCalendarToProjectSyncHeader obj2)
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
                // Example with a base hash of 0, CalendarId 3 and ProjectId 4: 0 ^ 3 = 3, then
                // 3*397 = 1191 and 1191 ^ 4 = 1187.
                hashCode = (hashCode * 397) ^ CalendarId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectId.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
