/*
 * A named task type with a default flag and a sort position, exposed through the IName, IDefault
 * and IOrderIndex interfaces and displayed by its Name. Equality asks ObjectBase first, then
 * compares Name, IsDefault and OrderIndex. GetHashCode combines the base hash with those same
 * three values, so equality and hashing stay consistent. The operator overloads accept typed or
 * object operands on either side and route to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    [Item("TaskType")]
    public class TaskType : ObjectBase, IEquatable<TaskType>, IDefault, IOrderIndex, IName
    {
        [DataMember]
        [Field("Name")]
        public string Name { get; set; }

        [DataMember]
        [Field("IsDefault")]
        public Boolean IsDefault { get; set; }

        [DataMember]
        [Field("OrderIndex")]
        public Int32 OrderIndex { get; set; }

        public override string ToString()
        {
            // Returns null when Name is unset.
            return Name;
        }

        public bool Equals(TaskType other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // String == is ordinal and case-sensitive, so types named Bug and bug differ; a change
            // to only OrderIndex or IsDefault also makes two types unequal.
            return Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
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
            // Requires an exact runtime type match, so a TaskTypeHistory and a TaskType with
            // identical values are unequal here.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TaskType)obj);
        }

        public static bool operator ==(TaskType obj1, TaskType obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // ReferenceEquals keeps this operator from calling itself when an operand is null.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TaskType obj1, TaskType obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(TaskType obj1, object obj2)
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

        public static bool operator !=(TaskType obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, TaskType obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The operands are swapped so that the TaskType's own Equals override handles the
            // comparison.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, TaskType obj2)
        {
            return !(obj1 == obj2);
        }

        public override Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                // Name goes through EquatableUtils.GetObjectHashCode, while the value-typed
                // members call GetHashCode directly.
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                hashCode = (hashCode * 397) ^ IsDefault.GetHashCode();
                hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();
                return hashCode;
            }
        }
    }
}
