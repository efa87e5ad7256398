/*
 * Adds two long IDs, TaskId and CompanyId, to LongIdSyncHeader and gives the result value
 * equality. The typed Equals lets LongIdSyncHeader compare its own part first and then checks both
 * IDs. Equals(object) and every == overload reach it after their reference and null checks, and
 * each != negates its ==. GetHashCode folds the two IDs into the base hash, TaskId first.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressTaskToCompanySyncHeader

    [Serializable]
    [DataContract]
    public class WordPressTaskToCompanySyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public long TaskId { get; set; }

        [DataMember]
        public long CompanyId { get; set; }

        #region IEquatable

        public bool Equals(WordPressTaskToCompanySyncHeader other)
        {
            // Only objects that LongIdSyncHeader already reports equal reach the comparison of
            // TaskId and CompanyId.
            if (!base.Equals(other))
                return false;

            return TaskId == other.TaskId
                   && CompanyId == other.CompanyId;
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

            // The runtime types must match exactly, so any other LongIdSyncHeader subclass with
            // equal IDs still compares unequal.
            if (obj.GetType() != GetType())
                return false;

            var tmp = (WordPressTaskToCompanySyncHeader)obj;

            // The cast binds the call to the typed overload; passing obj unchanged would re-enter
            // this override.
            return Equals(tmp);
        }

        public static bool operator ==(WordPressTaskToCompanySyncHeader obj1, WordPressTaskToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToCompanySyncHeader obj1, WordPressTaskToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(WordPressTaskToCompanySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // Because obj2 is typed object, the override with the runtime-type test does the
            // comparison.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTaskToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The receiver is swapped so the typed operand's Equals(object) decides, even from the
            // right side.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTaskToCompanySyncHeader obj2)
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
                // Each step is (hash * 397) ^ field and wraps under unchecked. With base hash 0,
                // TaskId 1 and CompanyId 2: 0 ^ 1 = 1, 1 * 397 = 397, and 397 ^ 2 = 399. Folding
                // the IDs in the other order gives 795.
                hashCode = hashCode * 397 ^ TaskId.GetHashCode();
                hashCode = hashCode * 397 ^ CompanyId.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }

    #endregion
}
