/*
 * Adds CompanyId and OpportunityId to GuidIdSyncHeader and gives the result value equality and
 * hashing. Both values are data members with no Field attributes. The typed Equals compares base
 * state first, then CompanyId, then OpportunityId. Equals(object) demands the exact runtime type,
 * and the == and != overloads deal with identity and null before delegating. The field order here
 * puts CompanyId first, the reverse of OpportunityToCompany.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    public class OpportunityToCompanySyncHeader : GuidIdSyncHeader
    {
        private Guid companyId;

        private Guid opportunityId;

        [DataMember]
        public Guid CompanyId
        {
            get
            {
                return companyId;
            }
            set
            {
                companyId = value;
            }
        }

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

        public bool Equals(OpportunityToCompanySyncHeader other)
        {
            // Base GuidIdSyncHeader state is checked first, and the two ids are read only when it
            // matches.
            if (!base.Equals(other))
            {
                return false;
            }
            // Each Guid is compared by value with its own counterpart, so swapped ids between two
            // headers count as different.
            return CompanyId == other.CompanyId && OpportunityId == other.OpportunityId;
        }

        public override bool Equals(object obj)
        {
            // The cast to object keeps this a reference test rather than a call into operator
            // ==(object, OpportunityToCompanySyncHeader).
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An OpportunityStageSyncHeader or any other GuidIdSyncHeader subclass is rejected
            // here even when base values match.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityToCompanySyncHeader other = (OpportunityToCompanySyncHeader)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityToCompanySyncHeader obj1, OpportunityToCompanySyncHeader obj2)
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

        public static bool operator !=(OpportunityToCompanySyncHeader obj1, OpportunityToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityToCompanySyncHeader obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // Runs obj1's Equals(object) override, so an obj2 of another type returns false at the
            // type check.
            return ((object)obj1).Equals((object)obj2);
        }

        public static bool operator !=(OpportunityToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityToCompanySyncHeader obj2)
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

        public static bool operator !=(object obj1, OpportunityToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // CompanyId enters first: with a base hash of 0, a CompanyId hash of 1 and an
            // OpportunityId hash of 2, the result is (0*397 ^ 1)*397 ^ 2 = 399, whereas the
            // reverse order would give 795.
            return (base.GetHashCode() * 397 ^ CompanyId.GetHashCode()) * 397 ^ OpportunityId.GetHashCode();
        }
    }
}
