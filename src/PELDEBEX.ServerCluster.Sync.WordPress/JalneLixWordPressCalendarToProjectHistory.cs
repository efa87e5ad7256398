/*
 * Extends the calendar-to-project link with an OriginalId Guid and an AccessOperation, and
 * implements IHistoryBase. The typed Equals runs the link comparison through base.Equals and then
 * compares the two added fields. Equals(object) and the operator overloads all lead to it, and
 * GetHashCode extends the link's hash with the same two fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class JalneLixWordPressCalendarToProjectHistory :
        JalneLixWordPressCalendarToProject, IHistoryBase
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

        public bool Equals(JalneLixWordPressCalendarToProjectHistory other)
        {
            // base.Equals(other) resolves to the link's typed Equals, which checks the base
            // object, CalendarId and ProjectId. A false result there skips the history fields.
            if (!base.Equals(other))
                return false;

            // Guid == compares all 16 bytes and enum == compares underlying values, so both are
            // exact matches.
            return OriginalId == other.OriginalId && Operation == other.Operation;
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
            // Exact type check: a plain link with identical CalendarId and ProjectId is still
            // unequal to a history record.
            if (obj.GetType() != GetType()) return false;

            JalneLixWordPressCalendarToProjectHistory o = (JalneLixWordPressCalendarToProjectHistory)obj;
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendarToProjectHistory obj1, JalneLixWordPressCalendarToProjectHistory obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // The casts to object keep these null checks as reference tests; comparing the typed
            // operands directly would re-enter this operator.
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
        (JalneLixWordPressCalendarToProjectHistory obj1, JalneLixWordPressCalendarToProjectHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (JalneLixWordPressCalendarToProjectHistory obj1, object obj2)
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
        (JalneLixWordPressCalendarToProjectHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, JalneLixWordPressCalendarToProjectHistory obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Swapped so the history record's own Equals(object) decides, and obj1's runtime type
            // is checked there.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (object obj1, JalneLixWordPressCalendarToProjectHistory obj2)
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
                // Starting from the link's hash means that history records for different links
                // usually hash apart, even when their OriginalId and Operation are equal.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
