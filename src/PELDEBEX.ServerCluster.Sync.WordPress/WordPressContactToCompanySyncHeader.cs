/*
 * Adds ContactId and CompanyId longs to LongIdSyncHeader as plain data members without WordPress
 * mapping attributes. The typed Equals builds on the LongIdSyncHeader comparison and then matches
 * both ids. Equals(object) first screens for reference identity, null and the exact runtime type.
 * The == and != overloads for every pairing with object route into these, and GetHashCode mixes
 * the base hash with the same ids so equal headers hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressContactToCompanySyncHeader : LongIdSyncHeader
    {
        private long _contactId;
        private long _companyId;

        [DataMember]
        public long ContactId
        {
            get => _contactId;
            set => _contactId = value;
        }
    
        [DataMember]
        public long CompanyId
        {
            get => _companyId;
            set => _companyId = value;
        }

        public bool Equals(WordPressContactToCompanySyncHeader other)
        {
            // If the inherited header data differs, the ids are skipped and false is returned.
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

            var o = (WordPressContactToCompanySyncHeader) obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressContactToCompanySyncHeader obj1, WordPressContactToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Both null checks are cast to object so they do not invoke this overload again.
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressContactToCompanySyncHeader obj1, WordPressContactToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressContactToCompanySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object) obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressContactToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressContactToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            // Equals is called on obj2 because, after the null check, it is the operand known to
            // be non-null and of this type, so its override can check obj1's runtime type.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressContactToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // With a base hash of 0, ContactId 1 and CompanyId 2: 0^1 = 1, then 1*397 = 397
                // and 397^2 = 399.
                hashCode = (hashCode * 397) ^ ContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ CompanyId.GetHashCode();
                return hashCode;
            }
        }
    }
}
