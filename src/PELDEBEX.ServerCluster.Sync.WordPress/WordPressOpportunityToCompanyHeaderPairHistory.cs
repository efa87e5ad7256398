/*
 * Adds an OriginalId and an AccessOperation to the opportunity-to-company header pair and
 * implements IHistoryBase. The header pair declares no members of its own, so the inherited part
 * of equality and hashing comes entirely from HeaderIdPair<long>. This class layers the two
 * history fields on top of that. Its operators and Equals(object) follow the same
 * reference-then-null-then-exact-type pattern as the other link types.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    public class WordPressOpportunityToCompanyHeaderPairHistory :
        WordPressOpportunityToCompanyHeaderPair, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// base.Equals(other) resolves to the equality that HeaderIdPair&lt;long&gt; supplies,
        /// because the header pair between them adds none. The history fields are compared only
        /// after that inherited check passes.
        /// </summary>
        public bool Equals(WordPressOpportunityToCompanyHeaderPairHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return this.OriginalId == other.OriginalId && this.Operation == other.Operation;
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

            // The exact GetType comparison means an instance of the plain header pair never equals
            // a history instance through this method, whatever ids they share.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            WordPressOpportunityToCompanyHeaderPairHistory o = (WordPressOpportunityToCompanyHeaderPairHistory)obj;
            return this.Equals(o);
        }

        public static bool operator ==(
            WordPressOpportunityToCompanyHeaderPairHistory obj1,
            WordPressOpportunityToCompanyHeaderPairHistory obj2)
        {
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(
            WordPressOpportunityToCompanyHeaderPairHistory obj1,
            WordPressOpportunityToCompanyHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressOpportunityToCompanyHeaderPairHistory obj1, object obj2)
        {
            // For a left operand typed as this history class, the explicit type check rejects any
            // right operand of another runtime type before Equals(object) is reached.
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToCompanyHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressOpportunityToCompanyHeaderPairHistory obj2)
        {
            return ReferenceEquals(obj1, obj2) ||
                   !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, WordPressOpportunityToCompanyHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Guid.GetHashCode and the enum's hash are combined with the inherited hash by the same
        /// multiply-by-397 and xor steps, wrapping on int overflow in an unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
    }
}
