/*
 * Pairs an OpportunityId with a CompanyId on top of ObjectBase. Both values are marked as data
 * members and tagged with same-named Field attributes. Equality requires the exact runtime type,
 * matching ObjectBase state and both Guids. The == and != overloads short-circuit on identical
 * references and null. The hash folds OpportunityId and then CompanyId into the base hash, in the
 * same order Equals compares them.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    [Item("OpportunityToCompany", false, new string[] { })]
    public class OpportunityToCompany : ObjectBase, IEquatable<OpportunityToCompany>
    {
        private Guid opportunityId;

        private Guid companyId;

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
        [Field("CompanyId")]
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

        public bool Equals(OpportunityToCompany other)
        {
            // ObjectBase state is compared first, and the two ids are only examined when it
            // matches.
            if (!base.Equals(other))
            {
                return false;
            }
            // Each id is compared by value with its own counterpart, so swapping the ids between
            // the two fields produces inequality.
            return OpportunityId == other.OpportunityId && CompanyId == other.CompanyId;
        }

        public override bool Equals(object obj)
        {
            // Both sides are object, so this is a reference check; comparing against this without
            // the cast would bind to operator ==(object, OpportunityToCompany) and loop back here.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An OpportunityToCompanyHistory never equals a plain OpportunityToCompany here,
            // whatever its field values.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityToCompany other = (OpportunityToCompany)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityToCompany obj1, OpportunityToCompany obj2)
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

        public static bool operator !=(OpportunityToCompany obj1, OpportunityToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityToCompany obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // Uses obj1's virtual Equals(object), so an obj2 of an unrelated type yields false at
            // the type check.
            return ((object)obj1).Equals((object)obj2);
        }

        public static bool operator !=(OpportunityToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityToCompany obj2)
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

        public static bool operator !=(object obj1, OpportunityToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // With a base hash of 1 and zero hashes for both ids, the result is (1*397 ^ 0)*397 ^
            // 0 = 157,609; integer overflow wraps unless checked arithmetic is enabled.
            return (base.GetHashCode() * 397 ^ OpportunityId.GetHashCode()) * 397 ^ CompanyId.GetHashCode();
        }
    }
}
