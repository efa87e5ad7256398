/*
 * Describes a folder by its id, its parent's id, name, item type and default and root flags, with
 * value equality over all six properties. GetHashCode and Equals walk the same six properties in
 * the same order, which keeps equal folders hashing alike, so a property added to one must be
 * added to the other. The == and != overloads, including the object-typed ones, route to Equals so
 * folders compare by value wherever they meet.
 */
using System;
using System.Runtime.Serialization;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Model
{
    [Serializable]
    [DataContract]
    public class OutlookFolder : IEquatable<OutlookFolder>
    {
        /// <summary>
        /// All properties have public setters and feed the hash, so changing one while the folder
        /// sits in a dictionary or hash set leaves it unfindable there.
        /// </summary>
        [DataMember]
        public OutlookFolderId Id { get; set; }

        [DataMember]
        public OutlookFolderId ParentId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public OutlookType OutlookType { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public bool IsRoot { get; set; }


        public override int GetHashCode()
        {
            int hashCode = EquatableUtils.GetObjectHashCode(this.Id);
            // Each call takes the running hash as a seed, chaining all six values into one result.
            hashCode = EquatableUtils.GetObjectHashCode(this.ParentId, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Name, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.OutlookType, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.IsDefault, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.IsRoot, hashCode);
            return hashCode;
        }

        #region Implementation of IEquatable<OutlookFolder>

        public bool Equals(OutlookFolder other)
        {
            if (ReferenceEquals(other, this)) return true;
            // This null check binds to the typed operator, which decides null cases by reference
            // without calling back into Equals.
            if (other == null) return false;
            return this.Id.EqualTo(other.Id) &&
                   this.ParentId.EqualTo(other.ParentId) &&
                   this.Name.EqualTo(other.Name) &&
                   this.OutlookType.EqualTo(other.OutlookType) &&
                   this.IsDefault.EqualTo(other.IsDefault) &&
                   this.IsRoot.EqualTo(other.IsRoot);
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            // Requires the exact runtime type, so a derived folder never equals a base one.
            if (obj.GetType() != this.GetType())
                return false;
            var outlookFolde = (OutlookFolder)obj;
            return Equals(outlookFolde);
        }

        public static bool operator == (OutlookFolder obj1, OutlookFolder obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator != (OutlookFolder obj1, OutlookFolder obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (OutlookFolder obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator != (OutlookFolder obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (object obj1, OutlookFolder obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            // The operands are swapped so the typed side runs Equals(object) on the other one.
            return obj2.Equals(obj1);
        }

        public static bool operator != (object obj1, OutlookFolder obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
