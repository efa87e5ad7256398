/*
 * Holds a link between a contact id and a category id as a synced record built on
 * JalneLixWordPressObject over WordPressContactToCategory. Equality covers the base data plus both
 * ids. The object overload of Equals and every == and != operator route into the typed Equals.
 * GetHashCode mixes the same two ids into the base hash, so equal links give the same key in
 * hash-based sets and dictionaries.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [Item("JalneLixWordPressContactToCategory", false)]
    [DataContract]
    public class JalneLixWordPressContactToCategory : JalneLixWordPressObject<WordPressContactToCategory>, IEquatable<JalneLixWordPressContactToCategory>
    {
        /// <summary>
        /// Both ids are plain longs, so an unset id is 0 rather than null, and it takes part in
        /// equality and hashing as 0.
        /// </summary>
        private long _contactId;
        private long _categoryId;

        [Field("ContactId")]
        [DataMember]
        public long ContactId
        {
            get { return _contactId; }
            set { _contactId = value; }
        }

        [DataMember]
        [Field("CategoryId")]
        public long CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        /// <summary>
        /// A link matches only when the inherited data and both ids agree. Swapping the contact and
        /// category ids gives a different link unless the two ids are equal.
        /// </summary>
        public bool Equals(JalneLixWordPressContactToCategory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return ContactId == other.ContactId && CategoryId == other.CategoryId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;
            // Exact runtime-type matching keeps a derived instance from comparing equal to this
            // class, so a.Equals(b) and b.Equals(a) agree.
            if (obj.GetType() != this.GetType()) return false;

            JalneLixWordPressContactToCategory other = (JalneLixWordPressContactToCategory)obj;
            return Equals(other);
        }

        public static bool operator ==(JalneLixWordPressContactToCategory obj1, JalneLixWordPressContactToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casting to object makes these null checks reference comparisons rather than calls
            // back into this operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressContactToCategory obj1, JalneLixWordPressContactToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressContactToCategory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressContactToCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With a plain object on the left, the call is turned around so that this type's Equals
        /// does the comparison. The answer is the same as with the operands swapped.
        /// </summary>
        public static bool operator ==(object obj1, JalneLixWordPressContactToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressContactToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // Folding ContactId before CategoryId makes the hash order-sensitive. For example,
                // with a base hash of 2, ContactId 5 and CategoryId 7: (2*397)^5 is 799, and
                // (799*397)^7 is 317204. The swapped ids give 316412.
                hashCode = (hashCode * 397) ^ ContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ CategoryId.GetHashCode();

                return hashCode;
            }
        }
    }
}
