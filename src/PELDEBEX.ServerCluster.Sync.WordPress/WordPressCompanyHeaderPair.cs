/*
 * Declares the header-id pair type for companies, a long-keyed HeaderIdPair with no members of its
 * own. It also declares a history variant implementing IHistoryBase that adds an OriginalId and an
 * Operation. The history class layers value equality on top of whatever the pair base compares:
 * the typed Equals checks the base first and then both new fields. The object overload and the
 * operators route into that method, and GetHashCode mixes both fields into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// All state and behavior come from HeaderIdPair&lt;long&gt;; this class adds only its own type
    /// name and Item attribute.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WordPressCompanyHeaderPair", false)]
    public class WordPressCompanyHeaderPair : HeaderIdPair<long>
    {
    }

    [Serializable]
    [DataContract]
    public class WordPressCompanyHeaderPairHistory : WordPressCompanyHeaderPair, IHistoryBase
    {
        /// <summary>
        /// OriginalId is a Guid, so an unset value is Guid.Empty, and entries left unset compare
        /// equal on this field.
        /// </summary>
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }


        /// <summary>
        /// WordPressCompanyHeaderPair declares no Equals, so base.Equals reaches whatever the
        /// inherited chain provides. History entries are equal only when that check passes and
        /// OriginalId and Operation both match.
        /// </summary>
        public bool Equals(WordPressCompanyHeaderPairHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;
            // The exact-type check stops a plain WordPressCompanyHeaderPair from ever equaling a
            // history entry, in either direction.
            if (obj.GetType() != this.GetType()) return false;

            WordPressCompanyHeaderPairHistory other = (WordPressCompanyHeaderPairHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(WordPressCompanyHeaderPairHistory obj1, WordPressCompanyHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casting to object makes these reference checks rather than recursive calls to this
            // operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyHeaderPairHistory obj1, WordPressCompanyHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCompanyHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With a plain object on the left, the call is flipped so that the history entry's own
        /// Equals decides.
        /// </summary>
        public static bool operator ==(object obj1, WordPressCompanyHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCompanyHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the inherited pair hash and folds in OriginalId, then Operation, multiplying
        /// by 397 and XORing at each step; unchecked lets overflow wrap.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
