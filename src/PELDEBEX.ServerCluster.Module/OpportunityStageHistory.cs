/*
 * Extends OpportunityStage with OriginalId and Operation, both marked as data members but without
 * Field attributes. Equality first reuses the stage comparison of ObjectBase state and all seven
 * inherited values, then requires matching OriginalId and Operation. Equals(object) still demands
 * the exact runtime type, and the operator overloads only add identity and null handling in front
 * of Equals. The hash code extends the inherited stage hash with the same two values.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    public class OpportunityStageHistory : OpportunityStage, IHistoryBase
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

        public bool Equals(OpportunityStageHistory other)
        {
            // A mismatch in any inherited stage field or in ObjectBase state ends the check before
            // OriginalId or Operation is read.
            if (!base.Equals((OpportunityStage)other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            // Both sides are typed object, so this is a reference check that does not re-enter
            // this class's == overloads.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Exact type is required, so a plain OpportunityStage with identical values never
            // equals a history instance through this path.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityStageHistory other = (OpportunityStageHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityStageHistory obj1, OpportunityStageHistory obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Identity and null are already settled, so only the typed field comparison remains.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OpportunityStageHistory obj1, OpportunityStageHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityStageHistory obj1, object obj2)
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

        public static bool operator !=(OpportunityStageHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityStageHistory obj2)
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

        public static bool operator !=(object obj1, OpportunityStageHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Extends the base hash with two more steps; for a base hash of 5 and zero hashes for
            // both added values, the result is (5*397 ^ 0)*397 ^ 0 = 788,045.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
