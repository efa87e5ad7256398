/*
 * Extends an attendee row with two more stored values, OriginalId and an AccessOperation, and
 * marks it as IHistoryBase. Every attendee field, FullName included, is inherited unchanged.
 * Equality and hashing first run the full attendee comparison and hash, then add the two history
 * fields. A history row and a plain attendee row therefore never compare equal, because each
 * Equals(object) requires an exact type match.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class GatheringAttendeeHistory : GatheringAttendee, IHistoryBase
    {
        /// <summary>
        /// These two fields are the only state added to the inherited attendee fields. They are
        /// stored as given, without checks.
        /// </summary>
        private Guid m_originalId;
        private AccessOperation m_operation;

        [DataMember]
        public Guid OriginalId
        {
            get { return m_originalId; }
            set { m_originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        /// <summary>
        /// base.Equals binds to GatheringAttendee.Equals(GatheringAttendee), so the base entity and
        /// all attendee fields must match before OriginalId and Operation are compared.
        /// </summary>
        public bool Equals(GatheringAttendeeHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // Because of this exact type check, a comparison with the parent attendee type returns
            // false here.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            GatheringAttendeeHistory other = obj as GatheringAttendeeHistory;
            return Equals(other);
        }

        public static bool operator ==(GatheringAttendeeHistory obj1, GatheringAttendeeHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringAttendeeHistory obj1, GatheringAttendeeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(GatheringAttendeeHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(GatheringAttendeeHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, GatheringAttendeeHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The history operand always runs the comparison, whichever side it is on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, GatheringAttendeeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Extends the attendee hash with the two history fields in the same multiply-by-397 and
        /// XOR pattern. Two history rows that differ only in Operation therefore hash differently
        /// in most cases.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
