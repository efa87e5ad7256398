/*
 * Describes a Microsoft 365 mail folder as an AccountFolder plus a string Id, with value equality
 * layered on the base. The hash and the typed Equals first defer to AccountFolder and then fold in
 * Id. Equals(object) accepts only an object of exactly the same runtime type. The operators route
 * through these methods, so two nulls compare equal and a single null compares unequal.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Outlook folder
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365Folder : AccountFolder, IEquatable<Microsoft365Folder>
    {
        #region Properties

        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public string Id { get; set; }

        #endregion Properties

        #region Methods overwrites

        /// <summary>
        /// Computes the hash code
        /// </summary>
        public override int GetHashCode()
        {
            // The base hash becomes the seed, so a change to either the base data or Id changes
            // the result.
            var hash = base.GetHashCode();
            var objHasCode = EquatableUtils.GetObjectHashCode(Id, hash);
            return objHasCode;
        }

        public bool Equals(Microsoft365Folder other)
        {
            // The base comparison runs first; if it fails, Id is never read.
            if (!base.Equals(other)) return false;

            var isEqual = EquatableUtils.EqualTo(Id, other.Id);

            return isEqual;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // This is an exact runtime type match, not an is-check, so a derived instance never
            // compares equal through this path even with identical fields.
            if (obj.GetType() != GetType()) return false;

            var objCasted = (Microsoft365Folder)obj;
            var returnValue = Equals(objCasted);

            return returnValue;
        }

        public static bool operator ==(Microsoft365Folder obj1, Microsoft365Folder obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Reached only when the references differ, so exactly one null here means unequal,
            // while two nulls already returned true above.
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365Folder obj1, Microsoft365Folder obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Microsoft365Folder obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365Folder obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365Folder obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // The arguments are swapped so the folder's own Equals(object) does the work, making
            // this overload agree with the (Microsoft365Folder, object) one.
            var returnValue = obj2.Equals(obj1);
            return returnValue;
        }

        public static bool operator !=(object obj1, Microsoft365Folder obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion Methods overwrites
    }
}
