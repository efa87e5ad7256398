/*
 * Extends LongIdSyncHeader with ContactId and CategoryId longs, serialized as data members without
 * any WordPress mapping attributes. The typed Equals needs the LongIdSyncHeader part to match and
 * then both ids, and Equals(object) demands the same runtime type. All == and != overloads,
 * including those paired with object, end in one of these two methods, and GetHashCode mixes the
 * base hash with the same ids.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressContactToCategorySyncHeader : LongIdSyncHeader
    {
        /// <summary>
        /// These are mutable through public setters and part of the hash, so an instance must not
        /// be edited while it is a key in a hash-based collection.
        /// </summary>
        private long _contactId;
        private long _categoryId;
    
        [DataMember]
        public long ContactId
        {
            get => _contactId;
            set => _contactId = value;
        }
    
        [DataMember]
        public long CategoryId
        {
            get => _categoryId;
            set => _categoryId = value;
        }

        public bool Equals(WordPressContactToCategorySyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return ContactId == other.ContactId && CategoryId == other.CategoryId;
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

            // Comparing GetType() results, unlike an is test, excludes subclasses, so derived
            // headers never match through this override.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var o = (WordPressContactToCategorySyncHeader) obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressContactToCategorySyncHeader obj1, WordPressContactToCategorySyncHeader obj2)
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

        public static bool operator !=(WordPressContactToCategorySyncHeader obj1, WordPressContactToCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressContactToCategorySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object) obj1 == null || obj2 == null)
            {
                return false;
            }

            // obj2 has static type object, so this dispatches to the Equals(object) override
            // rather than the typed Equals.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressContactToCategorySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressContactToCategorySyncHeader obj2)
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

        public static bool operator !=(object obj1, WordPressContactToCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // With a base hash of 0, ContactId 10 and CategoryId 1: 0^10 = 10, then 10*397 =
                // 3970 and 3970^1 = 3971.
                hashCode = (hashCode * 397) ^ ContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ CategoryId.GetHashCode();
                return hashCode;
            }
        }
    }
}
