/*
 * Extends GuidIdSyncHeader with a Name and makes Name part of equality and hashing.
 * Equals(ProjectPrioritySyncHeader) first defers to the base comparison and only then compares
 * Name. GetHashCode mixes the Name hash into the base hash. The operator overloads check
 * references and nulls first, then call Equals; object-typed operands go through Equals(object),
 * which requires an exact type match.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [DataContract]
    public class ProjectPrioritySyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get;
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool Equals(ProjectPrioritySyncHeader other)
        {
            // Base fields are checked first; a mismatch there returns false without ever looking
            // at Name.
            bool ret = base.Equals(other);
            if (false == ret)
                return false;
            return EquatableUtils.IsObjectEqual(this.Name, other.Name);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Exact type check, so a header of a derived type never equals this one.
            if (obj.GetType() != this.GetType()) return false;
            var o = (ProjectPrioritySyncHeader)obj;
            return Equals(o);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(ProjectPrioritySyncHeader obj1, ProjectPrioritySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casting to object keeps the null tests from calling this operator recursively.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(ProjectPrioritySyncHeader obj1, ProjectPrioritySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(ProjectPrioritySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(ProjectPrioritySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, ProjectPrioritySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            // Delegates to obj2, the ProjectPrioritySyncHeader operand, so its Equals(object)
            // override decides.
            return obj2.Equals(obj1);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, ProjectPrioritySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Starts from the base hash and applies ret*397 ^ hash(Name), the same fold
            // ProjectParticipant uses.
            int ret = base.GetHashCode();
            ret = (ret * 397) ^ EquatableUtils.GetObjectHashCode(this.Name);
            return ret;
        }
    }
}
