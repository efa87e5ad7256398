/*
 * Extends OpportunityReminder with three serializable values: OpportunityId, OriginalId and
 * Operation. It layers value equality and hashing over the inherited state. Equals(object) admits
 * only an object of exactly the same runtime type and then hands over to the typed Equals. The
 * typed Equals lets the OpportunityReminder overload compare the inherited part before checking
 * the three added fields. The == and != overloads settle reference identity and null themselves,
 * so every comparison path that reaches field checks ends in Equals.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    public class OpportunityReminderHistory : OpportunityReminder, IHistoryBase
    {
        private Guid opportunityId;

        private Guid originalId;

        private AccessOperation operation;

        [DataMember]
        public Guid OpportunityId
        {
            get
            {
                return opportunityId;
            }
            set
            {
                opportunityId = value;
            }
        }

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

        public bool Equals(OpportunityReminderHistory other)
        {
            // Inherited state is compared first, so OriginalId, Operation and OpportunityId are
            // only read when the OpportunityReminder part already matches; the Guid fields then
            // compare by value.
            if (!base.Equals((OpportunityReminder)other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation && OpportunityId == other.OpportunityId;
        }

        public override bool Equals(object obj)
        {
            // Both sides are typed object, so this is a plain reference check and does not bind to
            // this class's own == overloads, which would call back into Equals.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An exact runtime type match is required, so an instance of a further subclass never
            // equals an instance of this class, even when every shared field matches.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityReminderHistory other = (OpportunityReminderHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityReminderHistory obj1, OpportunityReminderHistory obj2)
        {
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

        public static bool operator !=(OpportunityReminderHistory obj1, OpportunityReminderHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityReminderHistory obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // Dispatches to the virtual Equals(object) of obj1, so an obj2 of another type, such
            // as a string, fails the exact type check and yields false.
            return ((object)obj1).Equals((object)obj2);
        }

        public static bool operator !=(OpportunityReminderHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityReminderHistory obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return ((object)obj2).Equals(obj1);
        }

        public static bool operator !=(object obj1, OpportunityReminderHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs in the next hash, and
            // overflow wraps unless the build enables checked arithmetic. With a base hash of 1
            // and three field hashes of 0, the result is 1*397*397*397 = 62,570,773.
            return ((base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode()) * 397 ^ OpportunityId.GetHashCode();
        }
    }
}
