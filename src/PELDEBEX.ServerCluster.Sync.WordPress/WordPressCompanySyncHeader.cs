/*
 * Extends the long-id sync header with a list of email addresses and an owner Guid for company
 * records, and gives it value equality. The typed Equals runs the inherited header comparison
 * before checking the address list through EquatableUtils and then the owner id. The object
 * overload and all operators lead there, and GetHashCode combines the same two fields with the
 * base hash.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressCompanySyncHeader : LongIdSyncHeader
    {
        /// <summary>
        /// No constructor creates this list, so it stays null until a caller or deserialization
        /// assigns it.
        /// </summary>
        private IList<string> _emailAddresses;
        private Guid _ownerId;

        [DataMember]
        public IList<string> EmailAddresses
        {
            get { return _emailAddresses; }
            set { _emailAddresses = value; }
        }

        [DataMember]
        public Guid OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }

        /// <summary>
        /// A header matches only if the inherited header data agrees, the address lists compare
        /// equal through EquatableUtils.IsListEqual, and the owner ids are the same Guid.
        /// </summary>
        public bool Equals(WordPressCompanySyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses) &&
                   OwnerId == other.OwnerId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;
            // Matching the exact runtime type keeps equality symmetric with any subclass of this
            // header.
            if (obj.GetType() != this.GetType()) return false;

            WordPressCompanySyncHeader other = (WordPressCompanySyncHeader)obj;
            return Equals(other);
        }

        public static bool operator ==(WordPressCompanySyncHeader obj1, WordPressCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The object casts keep these null checks as reference comparisons instead of calls
            // back into this operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanySyncHeader obj1, WordPressCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCompanySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The operands are turned around so that this header's Equals runs when the left side is
        /// typed only as object.
        /// </summary>
        public static bool operator ==(object obj1, WordPressCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixes the address-list hash and then the owner id into the inherited header hash,
        /// multiplying by 397 and XORing, with unchecked so overflow wraps instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(EmailAddresses);
                hashCode = (hashCode * 397) ^ OwnerId.GetHashCode();
                return hashCode;
            }
        }
    }
}
