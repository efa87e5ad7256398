/*
 * Represents one opportunity-to-contact link as two long ids. It builds on the generic
 * JalneLixWordPressObject base, typed with WordPressOpportunityToContact, and both ids are marked
 * for data contract serialization. The typed Equals first defers to the base object's equality and
 * then compares the two ids. Equals(object) requires an exact runtime type match before it calls
 * the typed Equals. The three operator pairs settle the null and same-reference cases before any
 * field is read. GetHashCode folds the base hash and both ids together, so equal instances hash
 * alike provided the base hash follows base equality.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressOpportunityToContact", false, new string[] { })]
    public class JalneLixWordPressOpportunityToContact : 
        JalneLixWordPressObject<WordPressOpportunityToContact>,
        IEquatable<JalneLixWordPressOpportunityToContact>
    {
        [Field("ContactId")]
        [DataMember]
        public long ContactId { get; set; }

        [Field("OpportunityId")]
        [DataMember]
        public long OpportunityId { get; set; }

        // Each id is compared only with its own counterpart, so ContactId 5 with OpportunityId 7
        // never equals ContactId 7 with OpportunityId 5.
        public bool Equals(JalneLixWordPressOpportunityToContact other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return this.ContactId == other.ContactId && this.OpportunityId == other.OpportunityId;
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

            // Comparing GetType values, rather than using an is-check, makes an instance of a
            // derived type unequal to a plain instance with the same ids. The history subclass is
            // one such derived type.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            JalneLixWordPressOpportunityToContact o = (JalneLixWordPressOpportunityToContact)obj;
            return this.Equals(o);
        }

        public static bool operator ==(JalneLixWordPressOpportunityToContact obj1, JalneLixWordPressOpportunityToContact obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }
        
        public static bool operator !=(JalneLixWordPressOpportunityToContact obj1, JalneLixWordPressOpportunityToContact obj2)
        {
            return !(obj1 == obj2);
        }

        // The added GetType comparison makes a link typed as object, but actually a subclass
        // instance, compare unequal here even when every shared field matches.
        public static bool operator ==(JalneLixWordPressOpportunityToContact obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(JalneLixWordPressOpportunityToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressOpportunityToContact obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, JalneLixWordPressOpportunityToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397) ^ this.ContactId.GetHashCode()) * 397 ^ this.OpportunityId.GetHashCode();
        }
    }
}
