/*
 * Adds an OriginalId and an AccessOperation to the opportunity-to-contact header pair and
 * implements IHistoryBase. The pair itself declares no members, so the inherited side of equality
 * and hashing is whatever HeaderIdPair<long> provides. The typed Equals checks that first and then
 * the two history fields. Equals(object) and the operators apply the usual reference, null and
 * exact-type checks around it.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    public class WordPressOpportunityToContactHeaderPairHistory
        : WordPressOpportunityToContactHeaderPair, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// base.Equals(other) reaches the equality of HeaderIdPair&lt;long&gt;, because the
        /// intermediate header pair adds none. A mismatch there returns false before OriginalId is
        /// read.
        /// </summary>
        public bool Equals(WordPressOpportunityToContactHeaderPairHistory other)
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

            // Exact GetType equality keeps a plain header pair from ever equalling a history
            // instance through this path.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            WordPressOpportunityToContactHeaderPairHistory o = (WordPressOpportunityToContactHeaderPairHistory)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WordPressOpportunityToContactHeaderPairHistory obj1, WordPressOpportunityToContactHeaderPairHistory obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToContactHeaderPairHistory obj1, WordPressOpportunityToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressOpportunityToContactHeaderPairHistory obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2) || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(WordPressOpportunityToContactHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressOpportunityToContactHeaderPairHistory obj2)
        {
            // With the left operand typed only as object, the decision is left to the right
            // operand's Equals(object), after both null checks and the type check.
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, WordPressOpportunityToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The inherited hash is multiplied by 397 and xored with OriginalId's hash. That value
            // is multiplied by 397 again and xored with Operation's hash.
            return ((base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
    }
}
