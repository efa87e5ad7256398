/*
 * Extends the opportunity-to-contact link with an OriginalId and an AccessOperation, and
 * implements IHistoryBase. Its typed Equals first calls the parent's typed Equals, which checks
 * the inherited base object and both ids, and then compares the two history fields. Equals(object)
 * and the six operators wrap this with the same reference, null and exact-type checks the parent
 * uses.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class JalneLixWordPressOpportunityToContactHistory : JalneLixWordPressOpportunityToContact, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// Overload resolution binds base.Equals(other) to the parent's typed Equals, because that
        /// overload is more specific than Equals(object). So ContactId, OpportunityId and the base
        /// object state must all agree before OriginalId and Operation are looked at.
        /// </summary>
        public bool Equals(JalneLixWordPressOpportunityToContactHistory other)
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

            // The exact type check means a history row never equals a plain link, even when both
            // carry the same ids.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            JalneLixWordPressOpportunityToContactHistory o = (JalneLixWordPressOpportunityToContactHistory)obj;
            return this.Equals(o);
        }

        public static bool operator ==(JalneLixWordPressOpportunityToContactHistory obj1, JalneLixWordPressOpportunityToContactHistory obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || !obj1.Equals(obj2));
        }

        public static bool operator !=(JalneLixWordPressOpportunityToContactHistory obj1, JalneLixWordPressOpportunityToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressOpportunityToContactHistory obj1, object obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj1.Equals(obj2));
        }

        public static bool operator !=(JalneLixWordPressOpportunityToContactHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressOpportunityToContactHistory obj2)
        {
            return ReferenceEquals(obj1, obj2)
                   || !(obj1 is null || obj2 is null || obj1.GetType() != obj2.GetType() || !obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, JalneLixWordPressOpportunityToContactHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The two history fields are folded onto the parent's hash with the same
        /// multiply-by-397-then-xor step. In C#'s default unchecked context the products wrap on
        /// int overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397) ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
    }
}
