/*
 * Adds a Guid OriginalId and an AccessOperation Operation to WordPressTaskToContactHeaderPair and
 * implements IHistoryBase. That parent declares no members, so base.Equals and base.GetHashCode
 * come from HeaderIdPair<long> or its ancestors. The typed Equals lets that inherited code decide
 * first and then compares the two new fields. Equals(object), and the == overloads taking an
 * object operand, demand this exact runtime type, and each != negates its ==.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressTaskToContactHeaderPairHistory : WordPressTaskToContactHeaderPair, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        #region IEquatable

        public bool Equals(WordPressTaskToContactHeaderPairHistory other)
        {
            // The direct parent adds no overloads, so this call binds to one declared in
            // HeaderIdPair<long> or above. OriginalId and Operation are checked only if it returns
            // true.
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId
                   && Operation == other.Operation;
        }

        /// <summary>
        /// Compares the value of 2 objects of the same type.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj is null)
                return false;

            // The types must match exactly, so a plain WordPressTaskToContactHeaderPair never
            // equals this class, whatever it holds.
            if (obj.GetType() != GetType())
                return false;

            var tmp = (WordPressTaskToContactHeaderPairHistory)obj;

            // The cast picks the typed overload; calling Equals(obj) on the object would call this
            // override again.
            return Equals(tmp);
        }

        public static bool operator ==(WordPressTaskToContactHeaderPairHistory obj1, WordPressTaskToContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToContactHeaderPairHistory obj1, WordPressTaskToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTaskToContactHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // With obj2 typed object, the override with the runtime-type check decides.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToContactHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTaskToContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The history operand is made the receiver so its Equals(object) runs from either side
            // of ==.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTaskToContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The inherited hash is extended with OriginalId and then Operation, each as (hash
                // * 397) ^ value; unchecked lets the products wrap.
                var hashCode = base.GetHashCode();
                hashCode = hashCode * 397 ^ OriginalId.GetHashCode();
                hashCode = hashCode * 397 ^ Operation.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
