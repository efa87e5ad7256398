/*
 * Extends PhoneToCalendar with a serialized OriginalId Guid and an AccessOperation, and adds both
 * to equality and hashing. Equals(object) requires the exact runtime type and then uses the typed
 * Equals. The typed Equals checks PhoneId, CalendarId and the base data before it checks the two
 * added values. All == overloads end in Equals, and each != negates its matching ==.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class PhoneToCalendarHistory : PhoneToCalendar, IHistoryBase
    {
        /// <summary>
        /// Backing fields without validation; each has a DataMember property.
        /// </summary>
        private Guid _originalId;
        private AccessOperation _operation;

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

        /// <summary>
        /// Short-circuits on the inherited comparison, so differing PhoneId or CalendarId values
        /// decide the result before the added values are read.
        /// </summary>
        public bool Equals(PhoneToCalendarHistory other)
        {
            if (!base.Equals(other)) return false;
            return OriginalId == other.OriginalId &&
            Operation == other.Operation;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;

            if (ReferenceEquals(obj, null)) return false;

            // Because the runtime types must be identical, a history entry never equals a plain
            // PhoneToCalendar here, even with the same ids.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneToCalendarHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneToCalendarHistory obj1, PhoneToCalendarHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToCalendarHistory obj1, PhoneToCalendarHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixed object overloads so a comparison with an object-typed value still reaches Equals.
        /// </summary>
        public static bool operator ==(PhoneToCalendarHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToCalendarHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneToCalendarHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // The PhoneToCalendarHistory operand's Equals(object) makes the decision, whichever
            // side of == it was written on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneToCalendarHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Starts from the base hash, which already covers both ids, and then folds in
            // OriginalId and Operation with wrapping multiply-by-397 and XOR; for example 2 and 5
            // give 794 ^ 5 = 799 after the first step.
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }
    }
}
