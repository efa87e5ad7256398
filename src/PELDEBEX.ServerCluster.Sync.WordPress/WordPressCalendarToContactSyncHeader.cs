/*
 * Extends LongIdSyncHeader with the calendar and contact ids of a calendar-to-contact link, as two
 * auto-properties serialized through [DataMember]. Equality first runs the base header comparison
 * and then compares the two ids. Equals(object) and the operator overloads lead to that
 * comparison, and GetHashCode folds both ids into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressCalendarToContactSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public long CalendarId { get; set; }

        [DataMember]
        public long ContactId { get; set; }

        #region IEquatable Members

        /// <summary>
        /// This is not an override, so it runs only when the argument is statically this type, as
        /// from Equals(object) below. Calls made through a LongIdSyncHeader reference bind to the
        /// base class's methods instead.
        /// </summary>
        public bool Equals(WordPressCalendarToContactSyncHeader other)
        {
            if (!base.Equals(other))
                return false;

            // Zero ids compare like any other value, so two headers with unset ids and equal base
            // data are equal.
            return CalendarId == other.CalendarId && ContactId == other.ContactId;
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
            // Compares runtime types, so a subclass of this header never equals a plain instance.
            if (obj.GetType() != GetType()) return false;

            WordPressCalendarToContactSyncHeader o = (WordPressCalendarToContactSyncHeader)obj;
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToContactSyncHeader obj1, WordPressCalendarToContactSyncHeader obj2)
        {
            // The casts to object make this a reference test rather than a call back into this
            // operator. Identical references and two nulls both give true.
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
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
        (WordPressCalendarToContactSyncHeader obj1, WordPressCalendarToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToContactSyncHeader obj1, object obj2)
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
        (WordPressCalendarToContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, WordPressCalendarToContactSyncHeader obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Swapped so this header's override decides, and it rejects obj1 unless obj1's type
            // matches exactly.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (object obj1, WordPressCalendarToContactSyncHeader obj2)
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
                // unchecked lets the 397 multiplications wrap. The ids are folded in after the
                // base hash, CalendarId first, so swapping their values usually changes the hash.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ CalendarId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactId.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
