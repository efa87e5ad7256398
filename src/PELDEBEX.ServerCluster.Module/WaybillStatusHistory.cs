/*
 * Extends a waybill status with an OriginalId Guid and an AccessOperation value to form a history
 * entry. Its typed Equals runs the whole WaybillStatus comparison through base.Equals before
 * comparing the two added properties. GetHashCode starts from the WaybillStatus hash, so the base
 * record's equality and hash rules still apply.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class WaybillStatusHistory : WaybillStatus, IHistoryBase
    {
        /// <summary>
        /// Marked as a data member but carries no Field attribute, unlike the inherited status
        /// properties.
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(WaybillStatusHistory other)
        {
            // base.Equals(other) binds to WaybillStatus.Equals(WaybillStatus), so the ObjectBase
            // part and Name, Color, IsDefault and OrderIndex must all match before the two history
            // properties are checked.
            if (!base.Equals(other))
            {
                return false;
            }
            return
                OriginalId == other.OriginalId &&
                Operation == other.Operation;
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
            // Because of the runtime type test, a history entry never equals a plain WaybillStatus
            // through Equals(object), even when all shared fields are identical.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WaybillStatusHistory)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillStatusHistory obj1, WaybillStatusHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillStatusHistory obj1, WaybillStatusHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WaybillStatusHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // obj2 is typed object here, so this call goes to the Equals(object) override and its
            // exact-type check rather than to the typed overload.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillStatusHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillStatusHistory obj2)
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

        public static bool operator !=(object obj1, WaybillStatusHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The WaybillStatus hash already covers the four status properties, so only the
                // two added properties are mixed in here.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
