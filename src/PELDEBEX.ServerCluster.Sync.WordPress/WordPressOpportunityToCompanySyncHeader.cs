/*
 * Extends LongIdSyncHeader with the OpportunityId and CompanyId of an opportunity-to-company link,
 * both as data contract members. Equality first requires the inherited sync header to be equal and
 * then compares both ids. Equals(object) insists on an exact runtime type match, and the six
 * operators settle null and same-reference operands before calling Equals. GetHashCode folds
 * OpportunityId first and then CompanyId onto the inherited hash.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    public class WordPressOpportunityToCompanySyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public long OpportunityId { get; set; }

        [DataMember]
        public long CompanyId { get; set; }

        public bool Equals(WordPressOpportunityToCompanySyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // OpportunityId is checked first, so CompanyId is read only when the opportunities
            // match.
            return this.OpportunityId == other.OpportunityId && this.CompanyId == other.CompanyId;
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

            // A subclass of this header compares unequal here even if every field matches, because
            // only identical runtime types pass.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            WordPressOpportunityToCompanySyncHeader o = (WordPressOpportunityToCompanySyncHeader)obj;
            return this.Equals(o);
        }

        public static bool operator ==(
            WordPressOpportunityToCompanySyncHeader obj1,
            WordPressOpportunityToCompanySyncHeader obj2)
        {
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(
            WordPressOpportunityToCompanySyncHeader obj1,
            WordPressOpportunityToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressOpportunityToCompanySyncHeader obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressOpportunityToCompanySyncHeader obj2)
        {
            // Here the right operand, typed as this header, runs Equals(object) on the left
            // operand, so the comparison is made from the typed side.
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, WordPressOpportunityToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With an inherited hash of 1, OpportunityId 2 and CompanyId 3, the steps are 397, then
        /// 397 ^ 2 = 399, then 399 * 397 = 158403, then 158403 ^ 3 = 158400.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397) ^ this.OpportunityId.GetHashCode()) * 397 ^
                   this.CompanyId.GetHashCode();
        }
    }
}
