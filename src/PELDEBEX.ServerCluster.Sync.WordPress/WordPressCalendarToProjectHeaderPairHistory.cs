/*
 * Adds an OriginalId Guid and an AccessOperation to WordPressCalendarToProjectHeaderPair and
 * implements IHistoryBase. The pair class declares no members, so the typed Equals relies on the
 * comparison inherited from HeaderIdPair<long> and then checks the two added fields.
 * Equals(object) and the operators lead to it, and GetHashCode extends the inherited hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressCalendarToProjectHeaderPairHistory :
        WordPressCalendarToProjectHeaderPair, IHistoryBase
    {
        #region Private Fields
        private Guid _originalId;
        private AccessOperation _operation;
        #endregion

        #region Public Properties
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
        #endregion

        #region IEquatable Members

        public bool Equals(WordPressCalendarToProjectHeaderPairHistory other)
        {
            // Because the pair class declares nothing, base.Equals here reaches the comparison
            // inherited from HeaderIdPair<long>. The history fields are checked only when that
            // comparison returns true.
            if (!base.Equals(other))
                return false;

            // Operation is an enum, so == compares underlying values. An unset Operation holds the
            // enum's zero value.
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        #endregion

        #region Override Members
        /// <summary>
        /// Override Equals method
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact type match keeps a plain pair and a history record apart, even when their
            // ids agree.
            if (obj.GetType() != GetType()) return false;

            WordPressCalendarToProjectHeaderPairHistory o = (WordPressCalendarToProjectHeaderPairHistory)obj;
            return Equals(o);
        }

        #endregion

        #region Operators
        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToProjectHeaderPairHistory obj1, WordPressCalendarToProjectHeaderPairHistory obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            // Distinct references with a null on one side give false, and the casts to object keep
            // both tests from re-entering this operator.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (WordPressCalendarToProjectHeaderPairHistory obj1, WordPressCalendarToProjectHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (WordPressCalendarToProjectHeaderPairHistory obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // obj2 is typed object, so this goes through the Equals(object) override and the
            // runtime type check applies.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (WordPressCalendarToProjectHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Override == operator
        /// </summary>
        public static bool operator ==
        (object obj1, WordPressCalendarToProjectHeaderPairHistory obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Arguments are reversed so the history record's override judges obj1.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Override != operator
        /// </summary>
        public static bool operator !=
        (object obj1, WordPressCalendarToProjectHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Generate a Hashcode
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked allows the 397 multiplications to wrap on overflow. The inherited hash
                // comes first, then OriginalId, then Operation.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();

                return hashCode;
            }
        }
        #endregion
    }
}
