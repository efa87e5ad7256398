/*
 * Extends LongIdSyncHeader with the OpportunityId and ContactId of an opportunity-to-contact link,
 * both as data contract members. Equality requires the inherited sync header to be equal first and
 * then both ids. Equals(object) demands an exact runtime type match. The three operator pairs
 * return true for the same reference, false when exactly one side is null, and otherwise defer to
 * Equals.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    public class WordPressOpportunityToContactSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public long OpportunityId { get; set; }

        [DataMember]
        public long ContactId { get; set; }

        public bool Equals(WordPressOpportunityToContactSyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // Comparing each id only with its own counterpart means OpportunityId 4 with ContactId
            // 9 is never equal to OpportunityId 9 with ContactId 4.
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

            // Only an identical runtime type passes, so a subclass instance with the same ids
            // compares unequal.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            WordPressOpportunityToContactSyncHeader o = (WordPressOpportunityToContactSyncHeader)obj;
            return this.Equals(o);
        }

        public static bool operator ==(
            WordPressOpportunityToContactSyncHeader obj1,
            WordPressOpportunityToContactSyncHeader obj2)
        {
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(
            WordPressOpportunityToContactSyncHeader obj1,
            WordPressOpportunityToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressOpportunityToContactSyncHeader obj1, object obj2)
        {
            // The explicit type check rejects a right operand of any other runtime type before
            // Equals(object) runs.
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressOpportunityToContactSyncHeader obj2)
        {
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, WordPressOpportunityToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Taking an inherited hash of 0, OpportunityId 1 and ContactId 2 gives 0, then 0 ^ 1 =
            // 1, then 1 * 397 = 397, and finally 397 ^ 2 = 399.
            return ((base.GetHashCode() * 397) ^ this.OpportunityId.GetHashCode()) * 397 ^
                   this.ContactId.GetHashCode();
        }
    }
}
