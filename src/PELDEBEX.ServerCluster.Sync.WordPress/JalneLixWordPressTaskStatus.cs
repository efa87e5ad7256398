/*
 * Defines a serializable task-status record that adds a Name to
 * JalneLixWordPressObject<WordPressTaskStatus> and gives it value equality. Equality works in
 * layers. The typed Equals compares the inherited state and then Name. Equals(object) checks
 * reference, null and exact runtime type before delegating to it. Each == overload does reference
 * and null checks and then calls Equals, and != negates ==. GetHashCode combines the base hash
 * with the Name hash, so instances that compare equal also hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Item("JalneLixWordPressTaskStatus", IsSystem = false)]
    [DataContract]
    [Serializable]
    public class JalneLixWordPressTaskStatus : JalneLixWordPressObject<WordPressTaskStatus>, IEquatable<JalneLixWordPressTaskStatus>
    {
        [DataMember]
        [Field("Name")]
        public string Name { get; set; }

        public bool Equals(JalneLixWordPressTaskStatus other)
        {
            // The inherited fields are compared first, and Name is checked only when they match.
            // The string comparison treats two null names as equal.
            if (!base.Equals(other)) return false;

            if (Name != other.Name) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            // Requiring the exact type means a derived instance never compares equal to this type
            // through this overload, even when the shared fields match.
            if (obj.GetType() != GetType()) return false;

            var other = (JalneLixWordPressTaskStatus)obj;
            return Equals(other);

        }
        public static bool operator ==(JalneLixWordPressTaskStatus obj1, JalneLixWordPressTaskStatus obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressTaskStatus obj1, JalneLixWordPressTaskStatus obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(JalneLixWordPressTaskStatus obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressTaskStatus obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixWordPressTaskStatus obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, JalneLixWordPressTaskStatus obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The multiply binds before the XOR. For example, a base hash of 1 and a Name hash of
            // 2 give 1*397 ^ 2 = 399.
            return base.GetHashCode() * 397
                   ^ EquatableUtils.GetObjectHashCode(Name);
        }
    }
}
