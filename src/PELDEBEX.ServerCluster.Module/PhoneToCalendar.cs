/*
 * A serializable link record that pairs a PhoneId Guid with a CalendarId Guid on top of
 * ObjectBase, with value equality. Equals(object) checks the exact runtime type and then the typed
 * Equals compares the base data and both ids. Every == overload routes to Equals, each != negates
 * it, and GetHashCode mixes both ids into the base hash in a fixed order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Item(nameof(PhoneToCalendar))]
    [Serializable]
    [DataContract]
    public class PhoneToCalendar : ObjectBase, IEquatable<PhoneToCalendar>
    {
        /// <summary>
        /// Backing fields for the two ids; nothing checks them, so any Guid is accepted.
        /// </summary>
        private Guid _phoneId;
        private Guid _calendarId;

        [Field(nameof(PhoneId))]
        [DataMember]
        public Guid PhoneId
        {
            get { return _phoneId; }
            set { _phoneId = value; }
        }
        [Field(nameof(CalendarId))]
        [DataMember]
        public Guid CalendarId
        {
            get { return _calendarId; }
            set { _calendarId = value; }
        }

        /// <summary>
        /// Both ids must match, in the same roles; a record with the two values swapped is not
        /// equal.
        /// </summary>
        public bool Equals(PhoneToCalendar other)
        {
            if (!base.Equals(other)) return false;
            return PhoneId == other.PhoneId &&
            CalendarId == other.CalendarId;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;

            if (ReferenceEquals(obj, null)) return false;

            // Exact GetType match, so a subclass instance never equals a plain PhoneToCalendar
            // through this path.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneToCalendar)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneToCalendar obj1, PhoneToCalendar obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToCalendar obj1, PhoneToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overloads for object-typed operands, so such comparisons reach Equals rather than
        /// reference identity.
        /// </summary>
        public static bool operator ==(PhoneToCalendar obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToCalendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneToCalendar obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // Equals runs on the typed operand, keeping the result independent of operand order.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The mixing order makes the hash sensitive to which id is which: with base hash 2,
            // PhoneId hash 5 and CalendarId hash 3 the steps give 794 ^ 5 = 799, then 799*397 =
            // 317203 ^ 3 = 317200, while swapping the ids gives 314816. unchecked lets the
            // multiplies wrap.
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ PhoneId.GetHashCode();
                result = (result * 397) ^ CalendarId.GetHashCode();
                return result;
            }
        }
    }
}
