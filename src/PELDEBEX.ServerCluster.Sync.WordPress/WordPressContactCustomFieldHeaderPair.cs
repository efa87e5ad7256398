/*
 * Declares the header-id pair type for contact custom fields, a long-keyed HeaderIdPair that adds
 * nothing but its own type and Item attribute. It also declares a history variant implementing
 * IHistoryBase that adds an OriginalId and an Operation. In the history class, equality first
 * defers to the inherited pair comparison and then checks both added fields. The object overload
 * and every operator route into that typed Equals, and GetHashCode folds the same two fields into
 * the base hash in a fixed order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Identity data and comparison for the pair itself are inherited unchanged from
    /// HeaderIdPair&lt;long&gt;.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WordPressContactCustomFieldHeaderPair", false)]
    public class WordPressContactCustomFieldHeaderPair : HeaderIdPair<long>
    {
    }

    [Serializable]
    [DataContract]
    public class WordPressContactCustomFieldHeaderPairHistory : WordPressContactCustomFieldHeaderPair, IHistoryBase
    {
        /// <summary>
        /// OriginalId defaults to Guid.Empty, so history entries that never set it still compare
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
        /// WordPressContactCustomFieldHeaderPair declares no Equals, so base.Equals reaches
        /// whatever the inherited chain provides. The history entry matches only if that passes and
        /// both OriginalId and Operation are the same.
        /// </summary>
        public bool Equals(WordPressContactCustomFieldHeaderPairHistory other)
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
            // Requiring the same runtime type means a bare pair and a history entry are never
            // equal, whichever side the call starts from.
            if (obj.GetType() != this.GetType()) return false;

            WordPressContactCustomFieldHeaderPairHistory other = (WordPressContactCustomFieldHeaderPairHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(WordPressContactCustomFieldHeaderPairHistory obj1, WordPressContactCustomFieldHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casting to object forces reference null checks and avoids recursing into this
            // operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressContactCustomFieldHeaderPairHistory obj1, WordPressContactCustomFieldHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressContactCustomFieldHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressContactCustomFieldHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// When the left operand is typed as object, the call is flipped so that the history
        /// entry's own Equals makes the decision.
        /// </summary>
        public static bool operator ==(object obj1, WordPressContactCustomFieldHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressContactCustomFieldHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Combines the inherited pair hash with OriginalId and then Operation, each step
        /// multiplying by 397 and XORing; unchecked lets the arithmetic wrap on overflow.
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
