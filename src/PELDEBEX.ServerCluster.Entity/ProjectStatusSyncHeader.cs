/*
 * Adds a Name to the GuidIdSyncHeader base and extends its equality to cover it. Two headers match
 * only when the base comparison holds, their runtime types are identical and their names are
 * equal. The typed Equals does the comparison; the object override and the six operators route to
 * it after reference and null checks, and GetHashCode mixes the same two parts.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    using Object = System.Object;
    [Serializable]
    [DataContract]
    public class ProjectStatusSyncHeader : GuidIdSyncHeader
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_name;
        [DataMember]
        public String Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_name = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectStatusSyncHeader()
        {
        }

        /// <summary>
        /// Asks the base first and returns on a mismatch, so the name comparison runs only for
        /// headers the base already treats as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean Equals(ProjectStatusSyncHeader other)
        {
            Boolean result = base.Equals(other);
            if (!result)
                return false;

            if (!EquatableUtils.IsObjectEqual(Name, other.Name))
                return false;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Boolean Equals(Object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null)
                return false;
            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a plain ProjectStatusSyncHeader, even with matching data.
            if (obj.GetType() != GetType())
                return false;

            var other = (ProjectStatusSyncHeader)obj;
            return Equals(other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(ProjectStatusSyncHeader obj1, ProjectStatusSyncHeader obj2)
        {
            // ReferenceEquals is used instead of == so these checks do not re-enter the overloaded
            // operators; two nulls compare equal, one null does not.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(ProjectStatusSyncHeader obj1, ProjectStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads hand the Object side to Equals(Object), so a value of another type
        /// fails the runtime type check and compares unequal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(ProjectStatusSyncHeader obj1, Object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(ProjectStatusSyncHeader obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(Object obj1, ProjectStatusSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(Object obj1, ProjectStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Int32 GetHashCode()
        {
            // Combines the base hash with the name's: for a base hash of 1 and a name hash of 5, 1
            // * 397 = 397, and 397 ^ 5 = 392.
            Int32 hashCode = base.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
            return hashCode;
        }
    }
}
