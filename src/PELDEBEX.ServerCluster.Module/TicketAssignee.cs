/*
 * Links a user to a ticket as an assignee: a UserView carried in the data contract plus private
 * TicketId, UserId and OrderIndex properties tagged only with Field names. Equality and the hash
 * use the inherited ObjectBase check plus User and ignore the three private properties.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    [Item("TicketAssignee")]
    public class TicketAssignee : ObjectBase, IEquatable<TicketAssignee>, PELDEBEX.ServerCluster.Entity.IAssignee
    {
        /// <summary>
        /// The only member that Equals and GetHashCode add beyond the base; it is compared with ==,
        /// so the result follows UserView's own == behaviour.
        /// </summary>
        [DataMember]
        public UserView User { get; set; }

        #region DB Fields
        /// <summary>
        /// Tagged with Field but not DataMember, so these are left out of the data contract; being
        /// private, derived classes cannot reach them and must declare their own.
        /// </summary>
        [Field("TicketId")]
        private Guid TicketId { get; set; }

        [Field("UserId")]
        private Guid UserId { get; set; }

        [Field("OrderIndex")]
        private int OrderIndex { get; set; }


        #endregion

        public bool Equals(TicketAssignee other)
        {
            if (!base.Equals((ObjectBase)other))
                return false;

            return User == other.User;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            // Exact type check: a TicketAssigneeHistory passed here is unequal to a plain
            // TicketAssignee, since its runtime type differs.
            if (obj.GetType() != GetType())
                return false;
            var other = (TicketAssignee)obj;
            return Equals(other);
        }

        public static bool operator ==(TicketAssignee obj1, TicketAssignee obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TicketAssignee obj1, TicketAssignee obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(TicketAssignee obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TicketAssignee obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, TicketAssignee obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, TicketAssignee obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The base hash times 397, XORed with User's hash; e.g. base 1 and user hash 0 give
            // 397.
            return base.GetHashCode() * 397 ^
                   User.GetObjectHashCode();
        }
    }
}
