/*
 * Extends a waybill template with an OriginalId Guid and an AccessOperation value to form a
 * history entry. Its typed Equals first runs WaybillTemplate's comparison of the ObjectBase part,
 * Name, BinaryId and IsDefault, then compares the two added properties. GetHashCode builds on the
 * WaybillTemplate hash the same way. The operators and Equals(object) follow the base's identity,
 * null and exact-type steps.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class WaybillTemplateHistory : WaybillTemplate, IHistoryBase
    {
        /// <summary>
        /// A data member only, with no Field attribute, unlike the inherited template properties.
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        public bool Equals(WaybillTemplateHistory other)
        {
            // This calls WaybillTemplate.Equals(WaybillTemplate); if that returns false, the added
            // properties are never compared.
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
            // A runtime type mismatch returns false, so a history entry never equals a plain
            // WaybillTemplate through Equals(object).
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WaybillTemplateHistory)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillTemplateHistory obj1, WaybillTemplateHistory obj2)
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

        public static bool operator !=(WaybillTemplateHistory obj1, WaybillTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WaybillTemplateHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // obj2 is typed object, so this call reaches the Equals(object) override rather than
            // the typed overload.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillTemplateHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillTemplateHistory obj2)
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

        public static bool operator !=(object obj1, WaybillTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the WaybillTemplate hash, which already covers its three properties,
                // and mixes in only the two added ones.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                return hashCode;
            }
        }
    }
}
