/*
 * Declares a WordPressEntity subtype with ProjectId and TaskId, each a data member carrying a
 * WordPressMapping admin label, and value equality over them. The typed Equals consults
 * WordPressEntity first and then both IDs. Equals(object) and the == overloads reach it past their
 * reference and null checks, and each != negates its ==. GetHashCode mixes ProjectId and then
 * TaskId into the base hash. JalneLixWordPressTaskToProject uses this type as its generic
 * argument.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressTaskToProject : WordPressEntity
    {
        [DataMember]
        [WordPressMapping(AdminLabel = "projectid")]
        public long ProjectId { get; set; }

        [DataMember]
        [WordPressMapping(AdminLabel = "taskid")]
        public long TaskId { get; set; }

        #region IEquatable

        public bool Equals(WordPressTaskToProject other)
        {
            // Nothing is compared here unless WordPressEntity reports a match. TaskId is tested
            // before ProjectId, which changes only where a mismatch stops the check.
            if (!base.Equals(other))
                return false;

            return TaskId == other.TaskId
                   && ProjectId == other.ProjectId;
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

            // The exact runtime type is required, so subclasses never match a plain instance.
            if (obj.GetType() != GetType())
                return false;

            var tmp = (WordPressTaskToProject)obj;

            // The cast chooses the typed overload; calling Equals(obj) with an object would call
            // this method again.
            return Equals(tmp);
        }

        public static bool operator ==(WordPressTaskToProject obj1, WordPressTaskToProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToProject obj1, WordPressTaskToProject obj2)
        {
            return !(obj1 == obj2);
        }


        public static bool operator ==(WordPressTaskToProject obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // Typed as object, obj2 makes this call bind to the override with the exact-type
            // check.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTaskToProject obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTaskToProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The receiver is swapped so the typed operand's Equals(object) decides from either
            // side.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTaskToProject obj2)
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
                // For an ID from 0 to int.MaxValue, long.GetHashCode is the ID itself. With base
                // hash 0, ProjectId 4 and TaskId 0: 0 ^ 4 = 4, 4 * 397 = 1588, and ^ 0 leaves
                // 1588.
                hashCode = hashCode * 397 ^ ProjectId.GetHashCode();
                hashCode = hashCode * 397 ^ TaskId.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
