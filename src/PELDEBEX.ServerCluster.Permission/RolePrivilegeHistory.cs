/*
 * Extends RolePrivilege with public RoleId and PrivilegeId values plus OriginalId and an
 * AccessOperation, all serialized as data members and all part of value equality. These RoleId and
 * PrivilegeId properties are separate from RolePrivilege's private properties of the same names,
 * which this class cannot reach, so setting them here leaves the base values untouched.
 * Equals(object) admits only exact RolePrivilegeHistory instances and defers to the typed Equals.
 * The operators handle reference identity and nulls before calling Equals, the same pattern the
 * other permission types use.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Role And Privilege Relation History
    /// </summary>
    [Serializable]
    [DataContract]
    public class RolePrivilegeHistory : RolePrivilege, IHistoryBase
    {
        private Guid m_roleId;
        private Guid m_privilegeId;
        private Guid m_originalId;
        private AccessOperation m_operation;

        /// <summary>
        /// Role Id
        /// </summary>
        [DataMember]
        public Guid RoleId
        {
            get { return m_roleId; }
            set { m_roleId = value; }
        }

        /// <summary>
        /// Privilege Id
        /// </summary>
        [DataMember]
        public Guid PrivilegeId
        {
            get { return m_privilegeId; }
            set { m_privilegeId = value; }
        }


        /// <summary>
        /// Original object's Id.
        /// </summary>
        [DataMember]        
        public Guid OriginalId
        {
            get { return m_originalId; }
            set { m_originalId = value; }
        }


        /// <summary>
        /// Operation Type
        /// </summary>
        [DataMember]
        public AccessOperation Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        /// <summary>
        /// The base RolePrivilege equality runs first. OriginalId, Operation, RoleId and PrivilegeId are then
        /// compared on top of it.
        /// </summary>
        public bool Equals(RolePrivilegeHistory other)
        {
            // Overload resolution picks RolePrivilege.Equals(RolePrivilege), which compares
            // AccessLevel and Privilege after the ObjectBase check. A mismatch there returns false
            // without reading the history fields.
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId
                && Operation == other.Operation
                && RoleId == other.RoleId
                && PrivilegeId == other.PrivilegeId;
        }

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
            // An exact type match is required, so through this method a RolePrivilegeHistory never
            // equals a plain RolePrivilege, even when the shared fields agree.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var rolePrivilegeHistory = (RolePrivilegeHistory)obj;
            return Equals(rolePrivilegeHistory);
        }

        public static bool operator ==(RolePrivilegeHistory obj1, RolePrivilegeHistory obj2)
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

        public static bool operator !=(RolePrivilegeHistory obj1, RolePrivilegeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RolePrivilegeHistory obj1, object obj2)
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

        public static bool operator !=(RolePrivilegeHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RolePrivilegeHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Reference-equal arguments, including two nulls, returned true above, so a single
            // null here means unequal. The cast to object avoids re-entering this operator.
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The arguments are swapped so the call goes through the RolePrivilegeHistory's own
            // Equals(object), which applies the exact-type check to obj1.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RolePrivilegeHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// OriginalId, Operation, RoleId and PrivilegeId are folded into the base hash in the same order that
        /// Equals compares them.
        /// </summary>
        public override int GetHashCode()
        {
            // If the ids or Operation of an instance change while it is a hash set member or
            // dictionary key, it hashes to a different bucket and can no longer be found.
            return (((((base.GetHashCode() * 397) ^ OriginalId.GetHashCode())
                    * 397) ^ Operation.GetHashCode()) * 397 ^ RoleId.GetHashCode()) * 397 ^ PrivilegeId.GetHashCode();
        }

        #endregion
    }
}
