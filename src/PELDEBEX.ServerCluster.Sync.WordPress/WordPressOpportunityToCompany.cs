/*
 * Represents an opportunity-to-company link as a WordPressEntity with two long ids. Each id is a
 * data contract member and carries a WordPressMapping admin label. Equality asks WordPressEntity's
 * equality first and then compares both ids. Equals(object) and the operators add reference, null
 * and exact-type checks, and GetHashCode folds the entity hash with CompanyId and then
 * OpportunityId.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    public class WordPressOpportunityToCompany : WordPressEntity
    {
        /// <summary>
        /// The admin labels are the lower-case strings companyid and opportunityid, given as the
        /// AdminLabel attribute value.
        /// </summary>
        [DataMember]
        [WordPressMapping(AdminLabel = "companyid")]
        public long CompanyId { get; set; }

        [DataMember]
        [WordPressMapping(AdminLabel = "opportunityid")]
        public long OpportunityId { get; set; }

        public bool Equals(WordPressOpportunityToCompany other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // OpportunityId is compared before CompanyId. This order has no effect on the result,
            // only on which comparison can stop the && early.
            return this.OpportunityId == other.OpportunityId && 
                this.CompanyId == other.CompanyId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj is null)
            {
                return false;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            WordPressOpportunityToCompany o = (WordPressOpportunityToCompany)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// Two nulls, or the same reference, give true at ReferenceEquals. Exactly one null gives
        /// false without calling Equals, so no null dereference occurs. Otherwise the result is
        /// obj1.Equals(obj2).
        /// </summary>
        public static bool operator ==(WordPressOpportunityToCompany obj1, WordPressOpportunityToCompany obj2)
        {
            return ReferenceEquals(obj1, obj2) || 
                !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToCompany obj1, WordPressOpportunityToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressOpportunityToCompany obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2) || 
                !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressOpportunityToCompany obj2)
        {
            return ReferenceEquals(obj1, obj2) || 
                !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, WordPressOpportunityToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A different multiplier position per id means swapping the values of CompanyId and
        /// OpportunityId usually changes the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397) ^ this.CompanyId.GetHashCode()) * 397 ^ 
                this.OpportunityId.GetHashCode();
        }
    }
}
