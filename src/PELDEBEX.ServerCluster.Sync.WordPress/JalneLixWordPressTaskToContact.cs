/*
 * Holds two long IDs, ContactId and TaskId, on top of
 * JalneLixWordPressObject<WordPressTaskToContact>, and gives the type value equality. Once past
 * their reference and null checks, Equals(object) and every == overload end in the typed Equals.
 * That method lets the base class judge first and then compares the two IDs. Each != negates its
 * ==, and GetHashCode folds the same two IDs into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region JalneLixWordPressTaskToContact

    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressTaskToContact", false)]
    public class JalneLixWordPressTaskToContact : JalneLixWordPressObject<WordPressTaskToContact>, IEquatable<JalneLixWordPressTaskToContact>
    {
        [DataMember]
        [Field("ContactId")]
        public long ContactId { get; set; }

        [DataMember]
        [Field("TaskId")]
        public long TaskId { get; set; }

        #region IEquatable

        /// <summary>
        /// Compares the value of a <see cref="JalneLixWordPressTaskToContact"/> to another.
        /// </summary>
        /// <returns></returns>
        public bool Equals(JalneLixWordPressTaskToContact other)
        {
            // The base comparison runs first, so ContactId and TaskId are only compared once the
            // base class already reports the two objects equal.
            if (!base.Equals(other))
                return false;

            return ContactId == other.ContactId
                   && TaskId == other.TaskId;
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

            // The runtime types must match exactly, so a JalneLixWordPressTaskToContactHistory is
            // never equal to a plain instance here, even with the same IDs.
            if (obj.GetType() != GetType())
                return false;

            var tmp = (JalneLixWordPressTaskToContact)obj;

            // The cast makes this call bind to the typed overload; calling Equals(obj) on the
            // object would re-enter this override and never return.
            return Equals(tmp);
        }

        public static bool operator ==(JalneLixWordPressTaskToContact obj1, JalneLixWordPressTaskToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaskToContact obj1, JalneLixWordPressTaskToContact obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressTaskToContact obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // obj2 is typed object, so this binds to Equals(object) and its runtime-type check
            // rather than to the typed overload.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaskToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressTaskToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The receiver is swapped so the typed operand runs Equals(object) even when it stands
            // on the right of ==.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressTaskToContact obj2)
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
            // unchecked lets the multiplications wrap on overflow instead of throwing in a checked
            // build.
            unchecked
            {
                var hashCode = base.GetHashCode();
                // * binds tighter than ^, so each step is (hash * 397) ^ field. With base hash 1,
                // ContactId 2 and TaskId 3: 397 ^ 2 = 399, 399 * 397 = 158403, and 158403 ^ 3 =
                // 158400. Swapping the IDs gives 158004, so the fold order matters.
                hashCode = hashCode * 397 ^ ContactId.GetHashCode();
                hashCode = hashCode * 397 ^ TaskId.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }

    #endregion
}
