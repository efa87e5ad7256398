/*
 * Holds a category as a Guid Id with an IsDefault flag, and gives it value equality on those two
 * properties.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class AccountCategory
    {
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public bool IsDefault
        {
            get;
            set;
        }

        #region Equatable

        /// <summary>
        /// The single-argument overload starts the hash from Id alone, and IsDefault is then mixed
        /// into it; there is no base hash to seed from.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = EquatableUtils.GetObjectHashCode(Id);
            hashCode = EquatableUtils.GetObjectHashCode(IsDefault, hashCode);

            return hashCode;
        }

        /// <summary>
        /// With no base class to defer to, this method handles the same-instance and null cases
        /// itself before it compares Id and IsDefault.
        /// </summary>
        public bool Equals(AccountCategory other)
        {
            if (ReferenceEquals(other, this))
                return true;

            if (other is null)
                return false;

            return EquatableUtils.EqualTo(Id, other.Id)
                && EquatableUtils.EqualTo(IsDefault, other.IsDefault);
        }

        /// <summary>
        /// Returns false for any object whose runtime type is not exactly this one, including
        /// subclasses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            return Equals((AccountCategory)obj);
        }

        /// <summary>
        /// Two nulls compare equal; one null compares false without calling Equals.
        /// </summary>
        public static bool operator ==(AccountCategory obj1, AccountCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountCategory obj1, AccountCategory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(AccountCategory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Delegates to the category operand, so any non-category object on the left gives false
        /// through the type check in Equals(object).
        /// </summary>
        public static bool operator ==(object obj1, AccountCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, AccountCategory obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
