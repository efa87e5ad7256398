/*
 * Represents an opportunity-to-contact link as a WordPressEntity with a ContactId and an
 * OpportunityId. Each id is a data contract member carrying a WordPressMapping admin label. The
 * typed Equals checks WordPressEntity's equality and then both ids. Equals(object) adds an exact
 * runtime type check, the operators add null and reference handling, and GetHashCode folds
 * ContactId and then OpportunityId onto the entity hash.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class WordPressOpportunityToContact : WordPressEntity
    {
        /// <summary>
        /// The admin labels are the lower-case strings contactid and opportunityid.
        /// </summary>
        [WordPressMapping(AdminLabel = "contactid")]
        [DataMember]
        public long ContactId { get; set; }

        [WordPressMapping(AdminLabel = "opportunityid")]
        [DataMember]
        public long OpportunityId { get; set; }


        public bool Equals(WordPressOpportunityToContact other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            // The comparison order here, OpportunityId before ContactId, differs from the hash's
            // fold order. That difference is harmless, because equality depends only on both ids
            // matching.
            return this.OpportunityId == other.OpportunityId && this.ContactId == other.ContactId;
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

            WordPressOpportunityToContact o = (WordPressOpportunityToContact)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// Both null returns true, one null returns false, and otherwise the typed Equals decides.
        /// This keeps a null operand from reaching obj1.Equals.
        /// </summary>
        public static bool operator ==(WordPressOpportunityToContact obj1, WordPressOpportunityToContact obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToContact obj1, WordPressOpportunityToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressOpportunityToContact obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressOpportunityToContact obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, WordPressOpportunityToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Because ContactId is multiplied once more than OpportunityId, swapping their values
            // usually changes the hash, matching the positional equality above.
            return ((base.GetHashCode() * 397) ^ this.ContactId.GetHashCode()) * 397 ^ 
                this.OpportunityId.GetHashCode();
        }
    }
}
