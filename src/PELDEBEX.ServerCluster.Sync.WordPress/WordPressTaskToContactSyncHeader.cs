/*
 * Adds long TaskId and ContactId fields to LongIdSyncHeader, with value equality layered over the
 * base. In the typed Equals, LongIdSyncHeader's comparison runs first and then the two IDs are
 * checked. Equals(object) and the == overloads reach that method once their reference and null
 * checks pass, and every != is the negation of its ==. GetHashCode folds TaskId and then ContactId
 * into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressTaskToContactSyncHeader

    [Serializable]
    [DataContract]
    public class WordPressTaskToContactSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public long TaskId { get; set; }

        [DataMember]
        public long ContactId { get; set; }

        #region IEquatable

        public bool Equals(WordPressTaskToContactSyncHeader other)
        {
            // The ID check runs only after a base match; otherwise the result is false at once.
            if (!base.Equals(other))
                return false;

            return TaskId == other.TaskId
                   && ContactId == other.ContactId;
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

            // GetType must match exactly, so a WordPressTaskToCompanySyncHeader, another
            // LongIdSyncHeader subclass, is never equal to this one even with identical IDs.
            if (obj.GetType() != GetType())
                return false;

            var tmp = (WordPressTaskToContactSyncHeader)obj;

            // Casting first binds the call to the typed overload; Equals(obj) on the object would
            // loop back here.
            return Equals(tmp);
        }

        public static bool operator ==(WordPressTaskToContactSyncHeader obj1, WordPressTaskToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToContactSyncHeader obj1, WordPressTaskToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(WordPressTaskToContactSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // obj2 is seen as object, so Equals(object) runs with its exact-type test.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTaskToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The operands are swapped so the WordPressTaskToContactSyncHeader operand runs the
            // comparison from either side.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTaskToContactSyncHeader obj2)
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
                var hashCode = base.GetHashCode();
                // With base hash 2, TaskId 3 and ContactId 0: 2 * 397 = 794, 794 ^ 3 = 793, and
                // 793 * 397 = 314821; the final ^ 0 leaves 314821. The (hash * 397) ^ field step
                // wraps under unchecked.
                hashCode = hashCode * 397 ^ TaskId.GetHashCode();
                hashCode = hashCode * 397 ^ ContactId.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }

    #endregion
}
