/*
 * Carries a display name and an email address as a standalone serializable value with no base
 * class, compared by those two strings alone. The hash starts from Name through the
 * single-argument GetObjectHashCode overload and chains EmailAddress onto it. The typed Equals
 * handles reference identity and null itself, and Equals(object) and the six operators all funnel
 * into it.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Microsoft365User
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365User
    {
        #region Properties

        /// <summary>
        /// Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// EmailAddress
        /// </summary>
        [DataMember]
        public string EmailAddress { get; set; }
        #endregion Properties

        #region Method overwrites
        /// <summary>
        /// Computes the hash code
        /// </summary>
        public override int GetHashCode()
        {
            // With no base hash to seed from, Name starts the chain; swapping the order of the two
            // calls would change every hash.
            var hash = EquatableUtils.GetObjectHashCode(Name);
            hash = EquatableUtils.GetObjectHashCode(EmailAddress, hash);
            return hash;
        }

        public bool Equals(Microsoft365User other)
        {
            // Identity and null are handled here because there is no base.Equals to reject a null
            // other.
            if (ReferenceEquals(other, this)) return true;
            if (other is null) return false;

            // Both strings must match under EquatableUtils.EqualTo; Name is tested first, and a
            // mismatch skips the EmailAddress check.
            var isEqual = EquatableUtils.EqualTo(Name, other.Name) && EquatableUtils.EqualTo(EmailAddress, other.EmailAddress);
            return isEqual;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // An exact runtime type match, so an instance of any subclass is never equal to a
            // plain Microsoft365User through this path.
            if (obj.GetType() != GetType()) return false;

            var objCasted = (Microsoft365User)obj;
            var returnValue = Equals(objCasted);

            return returnValue;
        }

        public static bool operator ==(Microsoft365User obj1, Microsoft365User obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365User obj1, Microsoft365User obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Microsoft365User obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365User obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365User obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // The swap makes the Microsoft365User's Equals(object) decide, matching the overload
            // that takes the user first.
            var returnValue = obj2.Equals(obj1);
            return returnValue;
        }

        public static bool operator !=(object obj1, Microsoft365User obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
