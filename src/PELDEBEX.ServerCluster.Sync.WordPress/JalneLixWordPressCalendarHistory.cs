/*
 * Extends the calendar entry with an OriginalId Guid and an AccessOperation, and implements
 * IHistoryBase. Equality first runs the calendar comparison, which covers the base entity, the
 * subject and both times, and then checks these two fields. The operators and Equals(object) route
 * to the typed Equals, and GetHashCode starts from the calendar hash. The new properties carry
 * only [DataMember], not the Field attribute that the inherited ones have.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class JalneLixWordPressCalendarHistory :
        JalneLixWordPressCalendar, IHistoryBase
    {
        #region Private Fields
        private Guid _originalId;
        private AccessOperation _operation;
        #endregion

        #region Public Properties
        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
        #endregion

        #region IEquatable Members

        public bool Equals(JalneLixWordPressCalendarHistory other)
        {
            // base.Equals(other) binds to the calendar's typed Equals because the history type
            // converts to it. The entity fields, Subject, StartTime and EndTime are therefore
            // checked before OriginalId and Operation.
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        #endregion

        #region Override Members
        /// <summary>
        /// Override Equals method
        /// </summary>
        public override bool Equals(object obj)
        {
            // Both sides are typed object here, so no overloaded operator applies and this is a
            // plain reference check.
            if (obj == (object)this) return true;
            if (obj == null) return false;
            // The exact type match keeps a history record from equaling a plain calendar, even
            // though a cast to this type would succeed for further subclasses.
            if (obj.GetType() != GetType()) return false;

            JalneLixWordPressCalendarHistory o = (JalneLixWordPressCalendarHistory)obj;
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendarHistory obj1, JalneLixWordPressCalendarHistory obj2)
        {
            // Operators are chosen by the operands' static types, so these overloads run only when
            // an operand is typed as the history class. Variables typed as the calendar use the
            // calendar's operators instead.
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
        (JalneLixWordPressCalendarHistory obj1, JalneLixWordPressCalendarHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendarHistory obj1, object obj2)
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
        (JalneLixWordPressCalendarHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, JalneLixWordPressCalendarHistory obj2)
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
        (object obj1, JalneLixWordPressCalendarHistory obj2)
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
                // Seeding with the calendar hash brings every calendar field that Equals compares
                // into the result, so hashing follows Equals for those fields as well as for the
                // two history fields.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
