/*
 * Defines the priority wrapper around WordPressTaskPriority and a history subclass that also
 * records OriginalId and Operation. Both types follow one equality pattern. The typed Equals
 * checks base state and then the type's own fields, and Equals(object) insists on the exact
 * runtime type. Each == overload does reference and null checks before calling Equals, and !=
 * negates ==. Because the history type derives from the wrapper, its typed Equals reuses the
 * wrapper's Name comparison through base.Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Item("JalneLixWordPressTaskPriority", IsSystem = false)]
    [DataContract]
    [Serializable]
    public class JalneLixWordPressTaskPriority : JalneLixWordPressObject<WordPressTaskPriority>,
        IEquatable<JalneLixWordPressTaskPriority>
    {
        [DataMember]
        [Field("Name")]
        public string Name { get; set; }

        public bool Equals(JalneLixWordPressTaskPriority other)
        {
            if (!base.Equals(other)) return false;

            if (Name != other.Name) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object) this) return true;
            if (obj == null) return false;
            // The history subclass inherits from this class, so this exact type test keeps a
            // priority and a history entry apart even when their Names match.
            if (obj.GetType() != GetType()) return false;

            var other = (JalneLixWordPressTaskPriority) obj;
            return Equals(other);
        }

        public static bool operator ==(JalneLixWordPressTaskPriority obj1, JalneLixWordPressTaskPriority obj2)
        {
            if ((object) obj1 == (object) obj2) return true;
            // Casting to object keeps these tests from calling this same operator again.
            if ((object) obj1 == null || (object) obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaskPriority obj1, JalneLixWordPressTaskPriority obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressTaskPriority obj1, object obj2)
        {
            if ((object) obj1 == obj2) return true;
            if ((object) obj1 == null || (object) obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressTaskPriority obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressTaskPriority obj2)
        {
            if ((object) obj1 == (object) obj2) return true;
            if ((object) obj1 == null || (object) obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressTaskPriority obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() * 397
                   ^ EquatableUtils.GetObjectHashCode(Name);
        }
    }
    [DataContract]
    [Serializable]
    public class JalneLixWordPressTaskPriorityHistory : JalneLixWordPressTaskPriority, IHistoryBase
    {
        [DataMember]
        public System.Guid OriginalId { get; set; }

        [DataMember]
        public PELDEBEX.ServerCluster.Object.AccessOperation Operation
        {
            get;
            set;
        }

        public bool Equals(JalneLixWordPressTaskPriorityHistory other)
        {
            // base.Equals here is the wrapper's typed Equals. Name and the wrapper's inherited
            // fields must therefore match before OriginalId and Operation are checked.
            if (!base.Equals(other)) return false;

            if (OriginalId != other.OriginalId) return false;
            if (Operation != other.Operation) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;

            var other = (JalneLixWordPressTaskPriorityHistory)obj;
            return Equals(other);

        }
        public static bool operator ==(JalneLixWordPressTaskPriorityHistory obj1, JalneLixWordPressTaskPriorityHistory obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressTaskPriorityHistory obj1, JalneLixWordPressTaskPriorityHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(JalneLixWordPressTaskPriorityHistory obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressTaskPriorityHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixWordPressTaskPriorityHistory obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            // obj1 is known only as object, so obj2 makes the call once the null check above has
            // passed.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, JalneLixWordPressTaskPriorityHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each added field gets its own 397 multiply. If the base, OriginalId and Operation
            // hashes were 1, 0 and 0, the result would be (1*397 ^ 0)*397 ^ 0 = 157609.
            return (base.GetHashCode() * 397
                   ^ OriginalId.GetHashCode()) * 397
                   ^ Operation.GetHashCode();
        }
    }
}
