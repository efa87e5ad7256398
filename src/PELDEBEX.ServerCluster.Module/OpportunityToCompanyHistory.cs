/*
 * Extends OpportunityToCompany with OriginalId and Operation, which are carried as data members
 * without Field attributes. The typed Equals first reuses the inherited comparison of ObjectBase
 * state and both link ids, then compares the two added values. Equals(object) keeps the exact
 * runtime type requirement. The operator overloads settle identity and null before calling Equals.
 * GetHashCode appends the two added values to the inherited hash.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    public class OpportunityToCompanyHistory : OpportunityToCompany, IHistoryBase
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

        public bool Equals(OpportunityToCompanyHistory other)
        {
            // The inherited comparison covers ObjectBase state, OpportunityId and CompanyId, so
            // OriginalId and Operation are only read after all of those match.
            if (!base.Equals((OpportunityToCompany)other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            // Comparing two object-typed references keeps this a pure identity test instead of
            // invoking the operators declared below.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // A plain OpportunityToCompany with identical ids fails this check because its runtime
            // type differs.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityToCompanyHistory other = (OpportunityToCompanyHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityToCompanyHistory obj1, OpportunityToCompanyHistory obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // A single null operand gives false; two nulls were already treated as identical
            // references above.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OpportunityToCompanyHistory obj1, OpportunityToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityToCompanyHistory obj1, object obj2)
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

        public static bool operator !=(OpportunityToCompanyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityToCompanyHistory obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The operand typed as OpportunityToCompanyHistory decides through its own
            // Equals(object), which applies the exact type check.
            return ((object)obj2).Equals(obj1);
        }

        public static bool operator !=(object obj1, OpportunityToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // For a base hash of 1, an OriginalId hash of 1 and an Operation hash of 0, the result
            // is (1*397 ^ 1)*397 ^ 0 = 157,212.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
