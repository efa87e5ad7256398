/*
 * A link record that ties one SMS to one company by their two IDs, with equality by value.
 * Equals(object) requires the exact runtime type and then compares the ObjectBase part plus both
 * IDs. The operators settle the reference and null cases before delegating to Equals, and
 * GetHashCode mixes the same two IDs into the base hash. Two links with identical IDs are still
 * unequal if their ObjectBase parts compare unequal.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    [Item]
    public class SMSToCompany : ObjectBase, IEquatable<SMSToCompany>
    {
        [DataMember]
        [Field("SMSId")]
        public Guid SMSId { get; set; }

        [DataMember]
        [Field("CompanyId")]
        public Guid CompanyId { get; set; }

        /// <summary>
        /// Both IDs must match after the base comparison. Swapping the SMSId and CompanyId values
        /// gives an unequal link, because each ID is compared only with its own counterpart.
        /// </summary>
        public bool Equals(SMSToCompany other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return SMSId == other.SMSId &&
                   CompanyId == other.CompanyId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // A subclass instance never equals an SMSToCompany through this path, even with
            // identical IDs.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SMSToCompany) obj);
        }

        public static bool operator ==(SMSToCompany obj1, SMSToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToCompany obj1, SMSToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SMSToCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(SMSToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, SMSToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SMSToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Multiplies by 397 and XORs in SMSId and then CompanyId, matching the fields that Equals
        /// checks.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();
            hashCode = (hashCode * 397) ^ SMSId.GetHashCode();
            hashCode = (hashCode * 397) ^ CompanyId.GetHashCode();

            return hashCode;
        }
    }
}
