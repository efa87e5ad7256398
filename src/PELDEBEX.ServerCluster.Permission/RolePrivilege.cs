using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Relation of privilege and role
    /// </summary>
    [Serializable]
    [ItemAttribute("RolePrivilege", false, new string[] { }), DataContract]
    public class RolePrivilege : ObjectBase, IEquatable<RolePrivilege>
    {
        private AccessLevel m_level;
        private Privilege m_privilege;   

        // These identifier fields are private and carry Field mappings only. They are not data
        // members, so they are not sent in service calls.
        [Field("RoleId")]
        private Guid RoleId { get; set; }

        [Field("PrivilegeId")]
        private Guid PrivilegeId { get; set; }

        [Field("AccessLevel")]
        private string m_accessLevel;

        public RolePrivilege()
        {

        }

        // Both the privilege and the level are required to describe what this role grants, so the
        // constructor sets both.
        public RolePrivilege(Privilege privilege, AccessLevel accessLevel)
        {
            Privilege = privilege;
            AccessLevel = accessLevel;
        }

        #region IEquatable Members

        /// <summary>
        /// Privilege Level
        /// </summary>
        [DataMember]
        public AccessLevel AccessLevel
        {
            get { return m_level; }
            set { m_level = value; }
        }

        /// <summary>
        /// Privilege
        /// </summary>
        [DataMember]
        public Privilege Privilege
        {
            get { return m_privilege; }
            set { m_privilege = value; }
        }

        // Privilege must be assigned before this is called. A privilege with a null Name gives an
        // empty string rather than null.
        public override string ToString()
        {
            return (Privilege.Name != null) ? Privilege.Name : "";
        }

        // Base members are compared first. The privilege is then compared with Privilege's own ==
        // operator, and the access level by value.
        public bool Equals(RolePrivilege other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return AccessLevel == other.AccessLevel
                    && Privilege == other.Privilege;
        }
        #endregion

        #region Object Overridden Methods

        /// <summary>
        /// Checks whether the role privilege is equal to another object
        /// </summary>
        /// <param name="obj">The object</param>
        /// <returns>True if equals</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match, so a RolePrivilegeHistory does not equal a
            // RolePrivilege.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var rolePrivilege = (RolePrivilege)obj;
            return Equals(rolePrivilege);
        }

        /// <summary>
        /// Checks whether the role privileges have the same value
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if the role privileges have the same value</returns>
        public static bool operator ==(RolePrivilege obj1, RolePrivilege obj2)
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

        /// <summary>
        /// Checks if two role privileges have different value
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if the role privileges have different value</returns>
        public static bool operator !=(RolePrivilege obj1, RolePrivilege obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if a role privilege equals to another object
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The other object</param>
        /// <returns>True if they are equal</returns>
        public static bool operator ==(RolePrivilege obj1, object obj2)
        {
            // The object-typed overloads let comparison against a loosely typed value still reach
            // value equality.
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

        /// <summary>
        /// Checks if a role privilege differs from another object
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The other object</param>
        /// <returns>True if they are not equal</returns>
        public static bool operator !=(RolePrivilege obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if a role privilege equals to another object
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if they are equal</returns>
        public static bool operator ==(object obj1, RolePrivilege obj2)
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

        /// <summary>
        /// Checks if a role privilege differs from another object
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if they are not equal</returns>
        public static bool operator !=(object obj1, RolePrivilege obj2)
        {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Returns HashCode of the role privilege
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // The access level is hashed directly, while the privilege goes through
            // GetObjectHashCode. The fields are mixed in the same order as in Equals, using the
            // multiply-by-397 and XOR pattern.
            return (((base.GetHashCode() * 397) ^ AccessLevel.GetHashCode())
                                           * 397) ^ Privilege.GetObjectHashCode();
        }
        #endregion
    }
}
