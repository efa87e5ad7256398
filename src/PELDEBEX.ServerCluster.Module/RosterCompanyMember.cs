/*
 * Represents a roster member that is a company. Its id is the inherited EntityId, its display name
 * is the inherited CompanyDisplayName, and its EntityType is fixed to Company. It stores no state
 * of its own, so equality and hashing defer to RosterMember, apart from the exact-type test in
 * Equals(object).
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class RosterCompanyMember : RosterMember, IEquatable<RosterCompanyMember>
    {
        /// <summary>
        /// A read-only alias of EntityId; having no setter, it carries no value of its own.
        /// </summary>
        [DataMember]
        public Guid CompanyId { get { return EntityId; } }

        public override string FullName { get { return CompanyDisplayName; } }

        public override EntityType EntityType { get { return EntityType.Company; } }

        public bool Equals(RosterCompanyMember other)
        {
            // There are no fields of its own to compare, so the result is whatever the inherited
            // comparison gives.
            if (!base.Equals(other)) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // This type test keeps a company member from equalling a contact member or a history
            // entry that has the same inherited values.
            if (obj.GetType() != GetType()) return false;

            var o = (RosterCompanyMember)obj;
            return Equals(o);
        }

        public static bool operator ==(RosterCompanyMember obj1, RosterCompanyMember obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterCompanyMember obj1, RosterCompanyMember obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RosterCompanyMember obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterCompanyMember obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RosterCompanyMember obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RosterCompanyMember obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Returns the inherited hash unchanged, matching Equals, which adds no fields.
            var hashCode = base.GetHashCode();
            return hashCode;
        }
    }
}
