/*
 * Represents one opportunity-to-note link as a NoteId and an OpportunityId. It builds on the
 * generic JalneLixWordPressObject base, typed with WordPressOpportunityToNote, and is serializable
 * through both Serializable and DataContract. Equality works in layers: the base object's equality
 * first, then the two ids, with an exact runtime type match required when comparing through
 * object. The operators handle null and same-reference operands before any Equals call.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressOpportunityToNote", false, new string[] { })]
    public class JalneLixWordPressOpportunityToNote: JalneLixWordPressObject<WordPressOpportunityToNote>, IEquatable<JalneLixWordPressOpportunityToNote>
    {
        [Field("NoteId")]
        [DataMember]
        public long NoteId { get; set; }

        [Field("OpportunityId")]
        [DataMember]
        public long OpportunityId { get; set; }

        public bool Equals(JalneLixWordPressOpportunityToNote other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // The && stops at the first mismatched id, so OpportunityId is read only when the
            // NoteIds match.
            return this.NoteId == other.NoteId && this.OpportunityId == other.OpportunityId;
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

            JalneLixWordPressOpportunityToNote o = (JalneLixWordPressOpportunityToNote)obj;
            return this.Equals(o);
        }

        public static bool operator ==(JalneLixWordPressOpportunityToNote obj1, JalneLixWordPressOpportunityToNote obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(JalneLixWordPressOpportunityToNote obj1, JalneLixWordPressOpportunityToNote obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressOpportunityToNote obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(JalneLixWordPressOpportunityToNote obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        // When the left operand is only typed as object, the right operand's Equals(object)
        // decides, after the same null and exact-type checks.
        public static bool operator ==(object obj1, JalneLixWordPressOpportunityToNote obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, JalneLixWordPressOpportunityToNote obj2)
        {
            return !(obj1 == obj2);
        }

        // Operator precedence makes this (((base * 397) ^ NoteId hash) * 397) ^ OpportunityId
        // hash. Take a base hash of 1, NoteId 2 and OpportunityId 3; small non-negative longs hash
        // to their own value. The steps are 1 * 397 = 397, then 397 ^ 2 = 399, then 399 * 397 =
        // 158403, and finally 158403 ^ 3 = 158400.
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397) ^ this.NoteId.GetHashCode()) * 397 ^ this.OpportunityId.GetHashCode();
        }
    }
}
