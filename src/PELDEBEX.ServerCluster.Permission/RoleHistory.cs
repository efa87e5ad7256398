/*
 * Extends Role with an OriginalId and an AccessOperation, both serialized as data members and both
 * part of value equality. Equals(RoleHistory) first applies Role's comparison through the
 * Equals(Role) overload, then compares the two added fields. Equals(object) admits only exact
 * RoleHistory instances. The operators and GetHashCode follow the same pattern as Role, with the
 * hash extending the Role hash by the two extra fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Role History
    /// </summary>
    [Serializable]
    [DataContract]
    public class RoleHistory : Role, IHistoryBase
    {
        private Guid m_originalId;
        private AccessOperation m_operation;

        /// <summary>
        /// Original Id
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

        public bool Equals(RoleHistory other)
        {
            // Overload resolution picks Role.Equals(Role) here, so Name, Privileges and IsRemoved
            // are checked before the history fields.
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId
                && Operation == other.Operation;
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
            // Through Equals(object), a plain Role never matches a RoleHistory, even with
            // identical Role fields, because their runtime types differ.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var roleHistory = (RoleHistory)obj;
            return Equals(roleHistory);
        }

        public static bool operator ==(RoleHistory obj1, RoleHistory obj2)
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

        public static bool operator !=(RoleHistory obj1, RoleHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RoleHistory obj1, object obj2)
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

        public static bool operator !=(RoleHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RoleHistory obj2)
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

        public static bool operator !=(object obj1, RoleHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Starts from Role's hash, so the two added fields only refine it. Equal histories
            // still hash equally because Equals checks the same fields.
            return (((base.GetHashCode() * 397) ^ OriginalId.GetHashCode())
                    * 397) ^ Operation.GetHashCode();
        }

        #endregion
    }
}
