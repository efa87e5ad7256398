/*
 * Extends the task-to-project link with a Guid OriginalId and an AccessOperation Operation,
 * implements IHistoryBase, and widens equality to cover both fields. The typed Equals hands the
 * inherited part to the parent's typed Equals, then compares the two new fields. GetHashCode
 * starts from the parent's hash and folds in the same two fields. Equals(object), and the ==
 * overloads that take an object operand, require this exact runtime type.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region JalneLixWordPressTaskToProjectHistory

    [Serializable]
    [DataContract]
    public class JalneLixWordPressTaskToProjectHistory : JalneLixWordPressTaskToProject, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        #region IEquatable

        /// <summary>
        /// Compares the value of a <see cref="JalneLixWordPressTaskToProjectHistory"/> to another.
        /// </summary>
        /// <returns></returns>
        public bool Equals(JalneLixWordPressTaskToProjectHistory other)
        {
            // This binds to JalneLixWordPressTaskToProject's typed Equals, so the base fields,
            // ProjectId and TaskId are settled before OriginalId and Operation.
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

            // An exact type match is required, so a plain JalneLixWordPressTaskToProject with the
            // same IDs compares unequal.
            if (obj.GetType() != GetType())
                return false;

            var tmp = (JalneLixWordPressTaskToProjectHistory)obj;

            // The cast selects the history overload; without it, Equals(obj) would call this
            // override again and never return.
            return Equals(tmp);
        }

        public static bool operator ==(JalneLixWordPressTaskToProjectHistory obj1, JalneLixWordPressTaskToProjectHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaskToProjectHistory obj1, JalneLixWordPressTaskToProjectHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressTaskToProjectHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // obj2 is an object here, so the override with the runtime-type test decides.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaskToProjectHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressTaskToProjectHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // Past the reference and null checks, the history operand is the receiver on either
            // side of ==, so Equals(object) does the comparison.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressTaskToProjectHistory obj2)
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
                // The parent's hash already holds ProjectId and TaskId, so only OriginalId and
                // Operation are folded in here. Each is added as (hash * 397) ^ field, with
                // overflow wrapping under unchecked.
                var hashCode = base.GetHashCode();
                hashCode = hashCode * 397 ^ OriginalId.GetHashCode();
                hashCode = hashCode * 397 ^ Operation.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }

    #endregion
}
