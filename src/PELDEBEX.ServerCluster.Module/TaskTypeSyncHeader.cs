/*
 * A sync header for a task type: GuidIdSyncHeader's members plus a Name. Two headers are equal
 * when the base comparison succeeds and the names match exactly. GetHashCode adds the name's hash
 * to the base hash so it agrees with that rule. The operators handle typed or object operands, and
 * null on either side, before deferring to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

#pragma warning disable 1591


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TaskTypeSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name { get; set; }

        public bool Equals(TaskTypeSyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // This is an ordinal, case-sensitive string comparison; two null names count as equal.
            return Name == other.Name;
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
            // Requires an exact type match, so a header of a derived type never equals this one
            // through Equals(object).
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TaskTypeSyncHeader)obj);
        }

        public static bool operator ==(TaskTypeSyncHeader obj1, TaskTypeSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // ReferenceEquals keeps a null check from re-entering this operator.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TaskTypeSyncHeader obj1, TaskTypeSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(TaskTypeSyncHeader obj1, object obj2)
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

        public static bool operator !=(TaskTypeSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, TaskTypeSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The operands are swapped so that the header's own Equals override decides.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, TaskTypeSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                // A single multiply-by-397 and XOR step over the name; unchecked keeps overflow
                // wrapping.
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                return hashCode;
            }
        }
    }
}
