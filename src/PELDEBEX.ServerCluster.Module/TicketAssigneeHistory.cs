/*
 * Records one change to a ticket assignment by extending TicketAssignee with public TicketId,
 * UserId and OrderIndex data members, an OriginalId and the AccessOperation performed. These three
 * ids are separate from the private TicketAssignee properties of the same names, so setting them
 * here leaves the base values untouched. Equality first applies TicketAssignee's check, ObjectBase
 * plus User, then compares the five added members, and the hash extends the base hash over the
 * same five.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TicketAssigneeHistory: TicketAssignee, IHistoryBase
    {
        [DataMember]
        public Guid TicketId
        {
            get;
            set;
        }
        [DataMember]
        public Guid UserId
        {
            get;
            set;
        }
        [DataMember]
        public int OrderIndex
        {
            get;
            set;
        }
        [DataMember]
        public Guid OriginalId
        {
            get;
            set;
        }
        [DataMember]
        public AccessOperation Operation
        {
            get;
            set;
        }

        /// <summary>
        /// The TicketAssignee cast binds base.Equals to TicketAssignee.Equals(TicketAssignee),
        /// which compares the ObjectBase state and User before the five history members are read.
        /// </summary>
        public bool Equals(TicketAssigneeHistory other)
        {
            if (!base.Equals((TicketAssignee)other))
                return false;

            return OriginalId == other.OriginalId &&
                   Operation == other.Operation &&
                   TicketId == other.TicketId &&
                   UserId == other.UserId &&
                   OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            // Exact type check, so this returns false for a plain TicketAssignee even when all
            // shared fields match.
            if (obj.GetType() != GetType())
                return false;
            var other = (TicketAssigneeHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(TicketAssigneeHistory obj1, TicketAssigneeHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TicketAssigneeHistory obj1, TicketAssigneeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(TicketAssigneeHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TicketAssigneeHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, TicketAssigneeHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, TicketAssigneeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // base.GetHashCode() here is TicketAssignee's, which already mixes in User; each of
            // the five added members is then folded in with the same multiply-by-397-then-XOR
            // step.
            return ((((base.GetHashCode() * 397 ^
                   OriginalId.GetHashCode()) * 397 ^
                   Operation.GetHashCode()) * 397 ^
                   TicketId.GetHashCode()) * 397 ^
                   UserId.GetHashCode()) * 397 ^
                   OrderIndex.GetHashCode();
        }
    }
}
