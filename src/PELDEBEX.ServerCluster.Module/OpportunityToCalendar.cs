/*
 * Pairs an OpportunityId with a CalendarId on top of ObjectBase. Each value is persisted under a
 * Field attribute and serialized as a data member. Two instances are equal only when ObjectBase
 * state, both Guids and the exact runtime type all match. The == and != overloads return early for
 * identical references and for null and otherwise call Equals. The hash combines the base hash
 * with both Guids in a fixed order.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    [Item("OpportunityToCalendar", false, new string[] { })]
    public class OpportunityToCalendar : ObjectBase, IEquatable<OpportunityToCalendar>
    {
        private Guid opportunityId;

        private Guid calendarId;

        [DataMember]
        [Field("OpportunityId")]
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
        [Field("CalendarId")]
        public Guid CalendarId
        {
            get
            {
                return calendarId;
            }
            set
            {
                calendarId = value;
            }
        }

        public bool Equals(OpportunityToCalendar other)
        {
            // Inherited ObjectBase state is compared first, and the two ids are only examined when
            // it matches.
            if (!base.Equals(other))
            {
                return false;
            }
            // Each Guid is matched against its own counterpart by value, so two links that hold
            // the same two ids in swapped positions are not equal.
            return OpportunityId == other.OpportunityId && CalendarId == other.CalendarId;
        }

        public override bool Equals(object obj)
        {
            // Casting this to object avoids binding to operator ==(object, OpportunityToCalendar),
            // which would call back into Equals.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An OpportunityToCalendarHistory is rejected here even when both ids and ObjectBase
            // state match.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityToCalendar other = (OpportunityToCalendar)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityToCalendar obj1, OpportunityToCalendar obj2)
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

        public static bool operator !=(OpportunityToCalendar obj1, OpportunityToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityToCalendar obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // Runs obj1's Equals(object) override, so the exact type check also applies when the
            // other operand is only known as object.
            return ((object)obj1).Equals((object)obj2);
        }

        public static bool operator !=(OpportunityToCalendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityToCalendar obj2)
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

        public static bool operator !=(object obj1, OpportunityToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Order matters: with a base hash of 0, an OpportunityId hash of 1 and a CalendarId
            // hash of 2, the result is (0*397 ^ 1)*397 ^ 2 = 399. Swapping the two gives (0*397 ^
            // 2)*397 ^ 1 = 795.
            return (base.GetHashCode() * 397 ^ OpportunityId.GetHashCode()) * 397 ^ CalendarId.GetHashCode();
        }
    }
}
