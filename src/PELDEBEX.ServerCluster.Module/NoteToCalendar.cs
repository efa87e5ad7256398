/*
 * Links one note to one calendar entry by their two Guids, as a serializable ObjectBase item.
 * Equality and hashing extend the base ones with NoteId and CalendarId. The operators route to
 * Equals after handling the null and same-reference cases.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A calendar connection class.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("NoteToCalendar")]
    public class NoteToCalendar: ObjectBase, IEquatable<NoteToCalendar>
    {
        [DataMember]
        [Field("NoteId")]
        public Guid NoteId { get; set; }

        [DataMember]
        [Field("CalendarId")]
        public Guid CalendarId { get; set; }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        public bool Equals(NoteToCalendar other)
        {
            if (!base.Equals(other))
                return false;

            // Guid == compares values, so two separate link objects with the same id pair and
            // equal base members are equal.
            return NoteId == other.NoteId && CalendarId == other.CalendarId;

        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(null, obj)) return false;
            // An exact type match is required, so a NoteToCalendar never equals a
            // NoteToCalendarHistory through this overload.
            if (obj.GetType() != GetType()) return false;
            var other = (NoteToCalendar)obj;
            return Equals(other);
        }

        public static bool operator ==(NoteToCalendar obj1, NoteToCalendar obj2)
        {
            // The same reference, including two nulls, gives true; exactly one null gives false;
            // otherwise Equals decides.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCalendar obj1, NoteToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToCalendar obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCalendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToCalendar obj2)
        {
            // Swapping the operands makes the call bind to the (NoteToCalendar, object) operator
            // above, reusing its null checks and the Equals(object) override.
            return obj2 == obj1;
        }

        public static bool operator !=(object obj1, NoteToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the base hash and folds in NoteId and then CalendarId by multiplying
                // by 397 and XORing, wrapping on overflow under unchecked.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ NoteId.GetHashCode();
                hashCode = (hashCode * 397) ^ CalendarId.GetHashCode();
                return hashCode;
            }
        }
    }
}
