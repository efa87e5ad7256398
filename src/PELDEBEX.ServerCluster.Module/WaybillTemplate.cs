/*
 * Represents a waybill print template by a name, a BinaryId Guid and a default flag, each both
 * Field-mapped and a data member. Equality needs ObjectBase.Equals and equal values for all three
 * properties. Equals(object) is limited to the exact same runtime type, and the operators call
 * Equals after the identity and null checks. GetHashCode mixes the same three properties into the
 * base hash, so equal templates hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary> 
    /// A template that is used to print the waybill
    /// </summary>
    [ItemAttribute("WaybillTemplate")]
    [DataContract]
    [Serializable]
    public class WaybillTemplate : ObjectBase, IEquatable<WaybillTemplate>
    {
        [Field("Name")]
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// If left unset it is Guid.Empty, so two templates that both leave it unset match on this
        /// field.
        /// </summary>
        [Field("BinaryId")]
        [DataMember]
        public Guid BinaryId { get; set; }

        /// <summary>
        /// Nothing in this class limits IsDefault to a single template; it is a plain flag that
        /// Equals compares.
        /// </summary>
        [Field("IsDefault")]
        [DataMember]
        public bool IsDefault { get; set; } 

        public bool Equals(WaybillTemplate other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // Name is compared ordinally with string ==, and BinaryId and IsDefault are compared
            // by value.
            return 
                Name == other.Name &&
                BinaryId == other.BinaryId &&
                IsDefault == other.IsDefault;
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
            // The exact type check means a WaybillTemplateHistory never equals a plain
            // WaybillTemplate here.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WaybillTemplate)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillTemplate obj1, WaybillTemplate obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The casts to object keep this null check from re-entering this operator.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WaybillTemplate obj1, WaybillTemplate obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WaybillTemplate obj1, object obj2)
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

        public static bool operator !=(WaybillTemplate obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillTemplate obj2)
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

        public static bool operator !=(object obj1, WaybillTemplate obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // For the final step, a running value of 3 and IsDefault false (hash 0) give 1191
                // ^ 0 = 1191, while true (hash 1) gives 1190.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                hashCode = (hashCode * 397) ^ BinaryId.GetHashCode();
                hashCode = (hashCode * 397) ^ IsDefault.GetHashCode();
                return hashCode;
            }
        }
    }
}
