/*
 * Stores waybill tax data in two forms: a public Tax object exposed as a data member, and four
 * private properties tagged with Field names. Equals and GetHashCode look only at the ObjectBase
 * part and Tax, never at the private properties. Equals(object) demands the exact runtime type,
 * and the operators deal with identity and null before calling Equals.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Property;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Store waybill tax information.
    /// </summary>
    [ItemAttribute("WaybillTax")]
    [DataContract]
    [Serializable]
    public class WaybillTax : ObjectBase, IEquatable<WaybillTax>
    {
        /// <summary>
        /// Carries DataMember but no Field attribute, the reverse of the four private properties
        /// below.
        /// </summary>
        [DataMember]
        public Tax Tax { get; set; }

        /// <summary>
        /// These private properties have Field attributes but no DataMember, so the data-contract
        /// serializer leaves them out. Being private, they are not visible to WaybillTaxHistory.
        /// </summary>
        [Field("Name")]
        private int Name { get; set;}

        [Field("Rate")]
        private decimal Rate { get; set;}

        [Field("WaybillId")]
        private Guid WaybillId {get;set;}

        [Field("OrderIndex")]
        private int OrderIndex {get;set;}

        public bool Equals(WaybillTax other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // Apart from the ObjectBase part, equality rests on Tax alone, so two objects with
            // different private Name or Rate values still compare equal.
            return Tax == other.Tax;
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
            // The cast cannot fail, because the GetType check above has already confirmed that obj
            // is exactly this type.
            var o = (WaybillTax)obj;
            return this.Equals(o);
        }

        public static bool operator ==(WaybillTax obj1, WaybillTax obj2)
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

        public static bool operator !=(WaybillTax obj1, WaybillTax obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WaybillTax obj1, object obj2)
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

        public static bool operator !=(WaybillTax obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WaybillTax obj2)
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

        public static bool operator !=(object obj1, WaybillTax obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                // Only Tax is mixed in, matching the properties that Equals compares.
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Tax);
                return hashCode;
            }
        }
    }
}
