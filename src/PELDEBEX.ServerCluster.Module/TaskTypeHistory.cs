/*
 * Turns a task type into a history entry by adding the Guid of the original record and the access
 * operation. Equality first runs TaskType's checks through base.Equals, then requires OriginalId
 * and Operation to match. The hash extends TaskType's hash over the same two values. This type
 * repeats TaskType's pattern of an exact-type Equals(object) and null-guarded operators.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TaskTypeHistory : TaskType, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(TaskTypeHistory other)
        {
            // Binds to TaskType.Equals(TaskType), which checks ObjectBase, Name, IsDefault and
            // OrderIndex before the two history fields are compared.
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Requires the exact same runtime type, so a history entry never equals a plain
            // TaskType holding the same values through this method.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TaskTypeHistory)obj);
        }

        public static bool operator ==(TaskTypeHistory obj1, TaskTypeHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TaskTypeHistory obj1, TaskTypeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(TaskTypeHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TaskTypeHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, TaskTypeHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The operands are swapped so that the history instance's own Equals override decides.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, TaskTypeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override Int32 GetHashCode()
        {
            unchecked
            {
                // Each extra member is folded in as hash*397 ^ member hash, and overflow wraps
                // instead of throwing.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
