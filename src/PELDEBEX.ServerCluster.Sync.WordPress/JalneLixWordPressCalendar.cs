/*
 * Adds a subject, start time and end time to JalneLixWordPressEntity<WordPressCalendar> and gives
 * the result value equality. The typed Equals runs the base comparison and then checks the three
 * fields. Equals(object) and all six operators lead into it, and GetHashCode mixes the same
 * fields, so ==, collections and hashing agree. Equality reads settable properties, so an instance
 * held as a key in a hash set or dictionary should not be changed while stored.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressCalendar", false)]
    public class JalneLixWordPressCalendar : JalneLixWordPressEntity<WordPressCalendar>, IEquatable<JalneLixWordPressCalendar>
    {
        #region Private Fields
        private string _subject;
        private DateTime _startTime;
        private DateTime _endTime;
        #endregion

        [Field("Subject")]
        [DataMember]
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        [DataMember]
        [Field("StartTime")]
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [Field("EndTime")]
        [DataMember]
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        #region IEquatable Members

        public bool Equals(JalneLixWordPressCalendar other)
        {
            if (!base.Equals(other))
                return false;

            // String == compares by value and treats two null subjects as equal. DateTime ==
            // compares ticks only, so a Utc time and a Local time with the same ticks count as the
            // same.
            return Subject == other.Subject && StartTime == other.StartTime && EndTime == other.EndTime;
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
            // Requires the exact runtime type, so a subclass instance such as the history record
            // never equals a plain calendar, even when the shared fields match.
            if (obj.GetType() != GetType()) return false;

            JalneLixWordPressCalendar o = (JalneLixWordPressCalendar)obj;
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendar obj1, JalneLixWordPressCalendar obj2)
        {
            // Both operands are cast to object so this is a reference comparison; without the
            // casts this line would pick this same operator again and recurse. Identical
            // references and two nulls both give true here.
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
        (JalneLixWordPressCalendar obj1, JalneLixWordPressCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendar obj1, object obj2)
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
        (JalneLixWordPressCalendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, JalneLixWordPressCalendar obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Arguments are swapped so the calendar's Equals(object) override runs, and it rejects
            // obj1 unless obj1's runtime type is exactly this class.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (object obj1, JalneLixWordPressCalendar obj2)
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
            // unchecked lets each multiply by 397 wrap on overflow instead of throwing. Each step
            // multiplies the running hash and XORs in the next field, so the order of the fields
            // changes the result.
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Subject);
                hashCode = (hashCode * 397) ^ StartTime.GetHashCode();
                hashCode = (hashCode * 397) ^ EndTime.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
