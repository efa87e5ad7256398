/*
 * A serializable link record that pairs a PhoneId Guid with a CompanyId Guid on top of ObjectBase,
 * with value equality. Equals(object) checks the exact runtime type and then the typed Equals
 * compares the base data and both ids. Every == overload routes to Equals, each != negates it, and
 * GetHashCode mixes both ids into the base hash in a fixed order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Item(nameof(PhoneToCompany))]
    [Serializable]
    [DataContract]
    public class PhoneToCompany : ObjectBase, IEquatable<PhoneToCompany>
    {
        /// <summary>
        /// Backing fields for the two ids; nothing checks them, so any Guid is accepted.
        /// </summary>
        private Guid _phoneId;
        private Guid _companyId;

        [Field(nameof(PhoneId))]
        [DataMember]
        public Guid PhoneId
        {
            get { return _phoneId; }
            set { _phoneId = value; }
        }
        [Field(nameof(CompanyId))]
        [DataMember]
        public Guid CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        /// Both ids must match in the same roles; swapping PhoneId and CompanyId yields an unequal
        /// record.
        /// </summary>
        public bool Equals(PhoneToCompany other)
        {
            if (!base.Equals(other)) return false;
            return PhoneId == other.PhoneId &&
            CompanyId == other.CompanyId;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;

            if (ReferenceEquals(obj, null)) return false;

            // Exact GetType match, so a subclass instance never equals a plain PhoneToCompany
            // through this path.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneToCompany)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneToCompany obj1, PhoneToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToCompany obj1, PhoneToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overloads for object-typed operands, so such comparisons reach Equals rather than
        /// reference identity.
        /// </summary>
        public static bool operator ==(PhoneToCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // Equals runs on the typed operand, keeping the result independent of operand order.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // PhoneId is mixed before CompanyId, so the hash depends on which id is which: with
            // base hash 2, PhoneId hash 5 and CompanyId hash 3 the result is 317200, and with the
            // ids swapped it is 314816. unchecked lets the multiplies wrap.
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ PhoneId.GetHashCode();
                result = (result * 397) ^ CompanyId.GetHashCode();
                return result;
            }
        }
    }
}
