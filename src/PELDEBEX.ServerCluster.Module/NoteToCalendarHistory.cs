/*
 * Adds the original link id and the kind of change to a note-to-calendar link, and extends its
 * equality and hash with those two fields. Its operators follow the same null-check and
 * operand-swap pattern as the base link's.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A overview class of the module.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteToCalendarHistory: NoteToCalendar, IHistoryBase
    {
        /// <summary>
        /// The original id.
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Inserted, Updated, Deleted
        /// </summary>
        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(NoteToCalendarHistory other)
        {
            // With a NoteToCalendarHistory argument this binds to
            // NoteToCalendar.Equals(NoteToCalendar), so the base members and both link ids are
            // checked first.
            if (!base.Equals(other))
                return false;
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(null, obj)) return false;
            // An exact type match is required, so a history entry never equals a plain link
            // through this overload.
            if (obj.GetType() != GetType()) return false;
            var other = (NoteToCalendarHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(NoteToCalendarHistory obj1, NoteToCalendarHistory obj2)
        {
            // The same instance, or two nulls, count as equal; exactly one null is unequal; only
            // then is Equals called.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCalendarHistory obj1, NoteToCalendarHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToCalendarHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCalendarHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToCalendarHistory obj2)
        {
            // Binds to the (NoteToCalendarHistory, object) operator above; the base class's
            // operators are not chosen because this type declares applicable ones.
            return obj2 == obj1;
        }

        public static bool operator !=(object obj1, NoteToCalendarHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Extends the link's hash with OriginalId and Operation, the same two fields
                // Equals adds.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
