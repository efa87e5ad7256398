/*
 * Adds a Name string to GuidIdSyncHeader and gives the result value equality: GuidIdSyncHeader's
 * Equals must hold and the names must match. Equals(object) requires the exact same runtime type,
 * and the operators handle identity and null before calling Equals. GetHashCode mixes the name
 * into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class WaybillStatusSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name { get; set; }

        public bool Equals(WaybillStatusSyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // String == is ordinal and case-sensitive, so names that differ only in case are
            // unequal; two null names count as equal.
            return Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WaybillStatusSyncHeader)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillStatusSyncHeader obj1, WaybillStatusSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Both casts to object keep the null check from calling this operator again.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillStatusSyncHeader obj1, WaybillStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WaybillStatusSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillStatusSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillStatusSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // obj1 is already typed object, so only obj2 needs the cast, and the comparison runs
            // from the WaybillStatusSyncHeader side through obj2.Equals(obj1).
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WaybillStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the base hash by 397 and XORs in the name's hash. For example, a base
                // hash of 1 and a name hash of 2 give 397 ^ 2 = 399.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                return hashCode;
            }
        }
    }
}
