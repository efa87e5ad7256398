/*
 * Adds an integer waybill number to GuidIdSyncHeader, with value equality that needs both
 * GuidIdSyncHeader's Equals and an equal number. Equals(object) and the operators follow the same
 * steps: identity check, null check, exact runtime type match, then the typed Equals. GetHashCode
 * folds the number into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class WaybillSyncHeader : GuidIdSyncHeader
    {
        /// <summary>
        /// This value feeds both Equals and GetHashCode, so changing it while the header is held in
        /// a hash-based collection leaves that entry unreachable by lookup.
        /// </summary>
        [DataMember]
        public int WaybillNumber { get; set; }

        public bool Equals(WaybillSyncHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return this.WaybillNumber == other.WaybillNumber;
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
            // The exact type check also rejects a WaybillStatusSyncHeader, which shares the
            // GuidIdSyncHeader base but is a different type.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WaybillSyncHeader)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillSyncHeader obj1, WaybillSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Casting to object compares references, so this null check cannot re-enter this
            // operator.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillSyncHeader obj1, WaybillSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WaybillSyncHeader obj1, object obj2)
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

        public static bool operator !=(WaybillSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WaybillSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // An int's hash is its own value. For example, a base hash of 10 and number 7 give
                // 3970 ^ 7 = 3973.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ this.WaybillNumber.GetHashCode();
                return hashCode;
            }
        }
    }
}
