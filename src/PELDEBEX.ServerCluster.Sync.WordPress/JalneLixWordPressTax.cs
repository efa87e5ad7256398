/*
 * Wraps WordPressTax in the generic JalneLixWordPressObject and adds a Name that takes part in
 * value equality. Equals(object) filters by exact runtime type, then calls the typed Equals, which
 * runs the base comparison first. Every == and != overload reduces to a reference check, a null
 * check and one of these Equals methods. GetHashCode mixes Name into the base hash, so equal
 * instances hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable, DataContract]
    [Item("JalneLixWordPressTax")]
    public class JalneLixWordPressTax : JalneLixWordPressObject<WordPressTax>, IEquatable<JalneLixWordPressTax>
    {
        [DataMember, Field("Name")]
        public string Name { get; set; }

        public bool Equals(JalneLixWordPressTax other)
        {
            // Base fields are checked first, so Name is compared only once they match; string ==
            // is ordinal and case-sensitive, and two null Names count as equal.
            if (!base.Equals(other))
                return false;
            else
                return (Name == other.Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj is null)
                return false;

            // Because the runtime types must match exactly, a subclass instance such as a history
            // record never equals a plain instance, even when all fields are the same.
            if (obj.GetType() != GetType())
                return false;

            var o = (JalneLixWordPressTax)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressTax obj1, JalneLixWordPressTax obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTax obj1, JalneLixWordPressTax obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressTax obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTax obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressTax obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The arguments are swapped so that the JalneLixWordPressTax operand is the receiver
            // and its exact-type check decides the result.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressTax obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: a base hash of 1 and a Name hash of 2 give (1 * 397) ^ 2 = 399.
                // Unchecked lets the multiply wrap rather than throw.
                return (base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name);
            }
        }
    }
}
