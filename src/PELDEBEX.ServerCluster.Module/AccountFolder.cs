/*
 * Holds an account folder as a path string with an IsDefault flag, with value equality on both.
 * The path doubles as the display text.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class AccountFolder : IEquatable<AccountFolder>
    {
        [DataMember]
        public string Path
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
        /// Returns Path unchanged, which is null for a folder whose path was never set.
        /// </summary>
        public override string ToString()
        {
            return Path;
        }

        /// <summary>
        /// Hashes Path first and then mixes in IsDefault, the same two properties that Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = EquatableUtils.GetObjectHashCode(Path);
            hashCode = EquatableUtils.GetObjectHashCode(IsDefault, hashCode);

            return hashCode;
        }

        /// <summary>
        /// Path is compared as a string value, and IsDefault must match as well, so the same path
        /// marked default and not default gives two unequal folders.
        /// </summary>
        public bool Equals(AccountFolder other)
        {
            if (ReferenceEquals(other, this))
                return true;

            if (other is null)
                return false;

            return EquatableUtils.EqualTo(Path, other.Path)
                && EquatableUtils.EqualTo(IsDefault, other.IsDefault);
        }

        /// <summary>
        /// Only an exact AccountFolder reaches the typed comparison; every other type, and null, is
        /// rejected before it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            return Equals((AccountFolder)obj);
        }

        /// <summary>
        /// Null and same-instance cases are settled before Equals runs.
        /// </summary>
        public static bool operator ==(AccountFolder obj1, AccountFolder obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountFolder obj1, AccountFolder obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(AccountFolder obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountFolder obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The folder operand's Equals does the comparison, so the order of the operands does not
        /// change the result.
        /// </summary>
        public static bool operator ==(object obj1, AccountFolder obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, AccountFolder obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
