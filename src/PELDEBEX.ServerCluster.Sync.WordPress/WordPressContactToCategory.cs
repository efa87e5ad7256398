/*
 * Carries a contact–category link as two long ids on a WordPressEntity, each property tagged with
 * a WordPressMapping admin label and serialized as a data member. The typed Equals checks the
 * WordPressEntity part and then both ids, and Equals(object) puts reference, null and exact-type
 * checks in front of it. The six operators route every mix with object into those methods, and
 * GetHashCode blends the base hash with the same two ids.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressContactToCategory : WordPressEntity
    {
        /// <summary>
        /// Both ids are plain longs that stay 0 until set, so two fresh instances compare equal on
        /// these fields.
        /// </summary>
        private long _contactId;
        private long _categoryId;
    
        [WordPressMapping(AdminLabel = "ContactId")]
        [DataMember]
        public long ContactId
        {
            get => _contactId;
            set => _contactId = value;
        }
    
        [WordPressMapping(AdminLabel = "CategoryId")]
        [DataMember]
        public long CategoryId
        {
            get => _categoryId;
            set => _categoryId = value;
        }

        public bool Equals(WordPressContactToCategory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            // The comparison order here differs from the hash order below, which does not matter
            // for &&. Both use exactly ContactId and CategoryId, so equal objects still hash
            // alike.
            return CategoryId == other.CategoryId && ContactId == other.ContactId;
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

            var o = (WordPressContactToCategory) obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressContactToCategory obj1, WordPressContactToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // This is reached only when the two references differ; with the earlier check, two
            // nulls give true and one null gives false.
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressContactToCategory obj1, WordPressContactToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressContactToCategory obj1, object obj2)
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

        public static bool operator !=(WordPressContactToCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressContactToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressContactToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // With a base hash of 0, ContactId 2 and CategoryId 3: 0^2 = 2, then 2*397 = 794
                // and 794^3 = 793.
                hashCode = (hashCode * 397) ^ ContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ CategoryId.GetHashCode();
                return hashCode;
            }
        }
    }
}
