/*
 * Holds a contact–company link as two long ids on top of the
 * JalneLixWordPressObject<WordPressContactToCompany> base, exposed as serialized data members with
 * Field attributes. The typed Equals checks the base and then both ids, and Equals(object) adds
 * reference, null and exact-type checks first. The == and != overloads for every pairing with
 * object funnel into these, while GetHashCode mixes the same fields so equal instances hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressContactToCompany", false)]
    public class JalneLixWordPressContactToCompany : JalneLixWordPressObject<WordPressContactToCompany>, IEquatable<JalneLixWordPressContactToCompany>
    {
        private long _contactId;
        private long _companyId;

        [Field("ContactId")]
        [DataMember]
        public long ContactId
        {
            get => _contactId;
            set => _contactId = value;
        }

        [Field("CompanyId")]
        [DataMember]
        public long CompanyId
        {
            get => _companyId;
            set => _companyId = value;
        }

        public bool Equals(JalneLixWordPressContactToCompany other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return ContactId == other.ContactId && CompanyId == other.CompanyId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (JalneLixWordPressContactToCompany) obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressContactToCompany obj1, JalneLixWordPressContactToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressContactToCompany obj1, JalneLixWordPressContactToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressContactToCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object) obj1 == null || obj2 == null)
            {
                return false;
            }

            // obj2 is typed object here, so this reaches the Equals(object) override and its
            // exact-type check rather than the typed overload.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressContactToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressContactToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            // The arguments are swapped so that the override on the typed operand runs, and it
            // rejects obj1 unless obj1 has the same runtime type.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressContactToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // With a base hash of 0, ContactId 5 and CompanyId 7: 0*397^5 = 5, then 5*397 =
                // 1985 and 1985^7 = 1990. Swapping the ids gives 7*397 = 2779 and 2779^5 = 2782,
                // so field order matters.
                hashCode = (hashCode * 397) ^ ContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ CompanyId.GetHashCode();
                return hashCode;
            }
        }
    }
}
