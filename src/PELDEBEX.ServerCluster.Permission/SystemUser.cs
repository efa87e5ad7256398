/*
 * Holds a system user's login name, password and derived hash, name parts, parent, contact and
 * role ids, enabled flag, configuration and list of SystemUserRole entries. HashPassword must be
 * called explicitly to derive HashedPassword from the current Username and Password; setting
 * Password alone leaves HashedPassword unchanged. Equals(object) admits only exact SystemUser
 * instances and defers to Equals(SystemUser), which runs the base comparison and then compares
 * every field, including both the plain and the hashed password. The operators handle identity and
 * nulls before calling Equals, and GetHashCode folds the same fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Information of USER
    /// </summary>
    [Serializable]
    [DataContract]
    public class SystemUser : ObjectBase, IEquatable<SystemUser>
    {
        private string m_username;
        private string m_password;
        private string m_hashedPassword;
        private string m_firstName;
        private string m_middleName;
        private string m_lastName;
        private string m_fullName;        
        private Guid m_parentId;
        private Guid m_systemContactId;
        private Guid m_roleId;
        private bool m_isEnabled;
        private SystemUserConfig m_config;
        private IList<SystemUserRole> m_roles;

        public SystemUser()
        {
            // Each new user starts with an empty role list. A deserialized user gets its list from
            // the Roles data member instead, since the data-contract serializer does not run
            // constructors.
            Roles = new List<SystemUserRole>();
        }
        
        #region IEquatable Members

        [DataMember]
        public string Username
        {
            get { return m_username; }
            set { m_username = value; }
        }

        [DataMember]
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// This property has no DataMember attribute, so the data-contract serializer leaves it
        /// out. Its setter is internal, so code outside this assembly cannot assign it; outside
        /// code can change it only by calling HashPassword.
        /// </summary>
        public string HashedPassword
        {
            get { return m_hashedPassword; }
            internal set { m_hashedPassword = value; }
        }

        [DataMember]
        public string FirstName
        {
            get { return m_firstName; }
            set { m_firstName = value; }
        }

        [DataMember]
        public string MiddleName
        {
            get { return m_middleName; }
            set { m_middleName = value; }
        }

        [DataMember]
        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value; }
        }

        [DataMember]
        public string FullName
        {
            get { return m_fullName; }
            set { m_fullName = value; }
        }


        [DataMember]
        public Guid ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        [DataMember]
        public Guid SystemContactId
        {
            get { return m_systemContactId; }
            set { m_systemContactId = value; }
        }

        [DataMember]
        public Guid RoleId
        {
            get { return m_roleId; }
            set { m_roleId = value; }
        }
    
        //whether it is enabled
        [DataMember]
        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set { m_isEnabled = value; }
        }

        [DataMember]
        public SystemUserConfig Config
        {
            get { return m_config; }
            set { m_config = value; }
        }

        [DataMember]
        public IList<SystemUserRole> Roles
        {
            get { return m_roles; }
            set { m_roles = value; }
        }

        public void HashPassword()
        {
            // A null or empty Password skips hashing and keeps whatever HashedPassword already
            // held.
            if (!string.IsNullOrEmpty(Password))
            {
                // Username must be non-null here. It is lower-cased before being prepended, so for
                // Username "Admin" and Password "pw" the hashed input is "adminpw", the same as
                // for "admin"; the password keeps its case.
                HashedPassword = SHA256.ComputeHash(Username.ToLowerInvariant() + Password);
            }
        }

        public bool Equals(SystemUser other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // Both Password and HashedPassword take part. Two otherwise identical users therefore
            // differ if HashPassword has been called on only one of them, or if only one still
            // carries the plain password.
            return Username == other.Username
                   && HashedPassword == other.HashedPassword
                   && Password == other.Password
                   && FirstName == other.FirstName
                   && MiddleName == other.MiddleName
                   && LastName == other.LastName
                   && FullName == other.FullName
                   && ParentId == other.ParentId
                   && SystemContactId == other.SystemContactId
                   && IsEnabled == other.IsEnabled
                   && Config == other.Config
                   && RoleId == other.RoleId
                   && IsRemoved == other.IsRemoved
                   && Roles.IsListEqual(other.Roles);
        }
        #endregion
        #region Object Overriden Methods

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
            var systemUser = (SystemUser)obj;
            return Equals(systemUser);
        }

        public static bool operator ==(SystemUser obj1, SystemUser obj2)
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

        public static bool operator !=(SystemUser obj1, SystemUser obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(SystemUser obj1, object obj2)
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

        public static bool operator !=(SystemUser obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, SystemUser obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // One null side after the identity check means unequal. The object casts avoid calling
            // these overloaded operators again.
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The arguments are swapped so the SystemUser's own Equals(object) runs and applies
            // the exact-type check to obj1.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, SystemUser obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Folds the fields Equals compares into a 397 multiply-and-XOR chain, with string
            // fields and Config going through GetObjectHashCode and Roles through GetListHashCode.
            // Changing any of them, including by calling HashPassword, changes the hash of a user
            // already stored in a hash-based collection.
            return (((((((((((((base.GetHashCode() * 397 ^ Username.GetObjectHashCode())
                                           * 397 ^ HashedPassword.GetObjectHashCode()) * 397 ^ Password.GetObjectHashCode())
                                           * 397 ^ FirstName.GetObjectHashCode()) * 397 ^ MiddleName.GetObjectHashCode())
                                           * 397 ^ LastName.GetObjectHashCode()) * 397 ^ FullName.GetObjectHashCode())
                                           * 397 ^ ParentId.GetHashCode()) * 397 ^ SystemContactId.GetHashCode()) * 397
                                           ^ IsEnabled.GetHashCode()) * 397 ^ RoleId.GetHashCode()) * 397 ^ IsRemoved.GetHashCode())
                                           * 397 ^ Config.GetObjectHashCode()) * 397 ^ Roles.GetListHashCode();
        }

        #endregion

    }
}
