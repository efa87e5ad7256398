/*
 * Extends OpportunityToCalendar with OriginalId and Operation, which are serialized as data
 * members without Field attributes. The typed Equals first runs the inherited comparison of
 * ObjectBase state and both link ids, then compares the two added values. Equals(object) keeps the
 * exact runtime type requirement. The == and != overloads handle identity and null before
 * delegating. GetHashCode appends the two added values to the inherited hash.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    public class OpportunityToCalendarHistory : OpportunityToCalendar, IHistoryBase
    {
        private Guid originalId;

        private AccessOperation operation;

        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return originalId;
            }
            set
            {
                originalId = value;
            }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return operation;
            }
            set
            {
                operation = value;
            }
        }

        public bool Equals(OpportunityToCalendarHistory other)
        {
            // The inherited comparison covers ObjectBase state, OpportunityId and CalendarId, so
            // the added values are only checked once all of those match.
            if (!base.Equals((OpportunityToCalendar)other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            // Both operands are typed object, so this is reference equality and not a call into
            // the overloads declared below.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // A plain OpportunityToCalendar with the same ids fails here because its runtime type
            // differs.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityToCalendarHistory other = (OpportunityToCalendarHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityToCalendarHistory obj1, OpportunityToCalendarHistory obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // After the identity check, a single null operand means inequality; two nulls were
            // already caught as identical references.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OpportunityToCalendarHistory obj1, OpportunityToCalendarHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityToCalendarHistory obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return ((object)obj1).Equals((object)obj2);
        }

        public static bool operator !=(OpportunityToCalendarHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityToCalendarHistory obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The operand typed as OpportunityToCalendarHistory decides through its Equals(object)
            // override, so argument order does not change which type check runs.
            return ((object)obj2).Equals(obj1);
        }

        public static bool operator !=(object obj1, OpportunityToCalendarHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // For a base hash of 1, an OriginalId hash of 1 and an Operation hash of 0, the result
            // is (1*397 ^ 1)*397 ^ 0 = 396*397 = 157,212.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
