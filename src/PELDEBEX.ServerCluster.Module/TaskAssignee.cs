/*
 * Models one user assigned to a task. Only the User view is a data member; TaskId, UserId and
 * OrderIndex are private and reachable only through their Field attributes. Equality and hashing
 * add the User value to ObjectBase's own, and all six operators route into the two Equals methods,
 * so GetHashCode must keep using the same members as Equals(TaskAssignee).
 */
using System;

using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

using PELDEBEX.ServerCluster.Permission;


namespace PELDEBEX.ServerCluster.Module {

    [Serializable, Item("TaskAssignee")]
    [DataContract]
    public class TaskAssignee : ObjectBase, IEquatable<TaskAssignee>, PELDEBEX.ServerCluster.Entity.IAssignee {


        private UserView _user = null;
        /// <summary>
        /// This is the only serialized member, and the only one of this class's own values that
        /// counts in Equals and GetHashCode.
        /// </summary>
        [DataMember]
        public UserView User {
            get {
                return this._user;
            }
            set {
                this._user = value;
            }
        }



        private Guid _taskId = new Guid("{0C3313C0-37A8-4B9A-AC4D-B80EB3F2FED3}");
        /// <summary>
        /// Private, so a subclass that declares its own TaskId gets a separate field and never
        /// reaches this one.
        /// </summary>
        [Field("TaskId")] private Guid TaskId {
            get {
                return this._taskId;
            }
            set {
                this._taskId = value;
            }
        }


        private Guid _user_id = new Guid("{334E54F2-688F-48A4-A262-9C46C081128C}");
        [Field("UserId")] private Guid UserId {
            get {
                return this._user_id;
            }
            set {
                this._user_id = value;
            }
        }


        private int _orderIndex = 0;
        [Field("OrderIndex")] private int OrderIndex {
            get {
                return this._orderIndex;
            }
            set {
                this._orderIndex = value;
            }
        }


        /// <summary>
        /// ObjectBase's equality is checked first; User is compared, with the == resolved for
        /// UserView, only when that check passes.
        /// </summary>
        public bool Equals(TaskAssignee other) {
            if (!base.Equals(other)) {
                return false;
            }

            return (this.User == other.User);
        }


        public override bool Equals(object obj) {
            // Both operands are typed object here, so this is a plain reference check and none of
            // the operators below runs.
            if (obj == (object)this) {
                return true;
            }

            if (obj == null) {
                return false;
            }

            // The exact runtime types must match, so a TaskAssignee never equals an instance of a
            // subclass, even with the same User.
            if (obj.GetType() != this.GetType()) {
                return false;
            }

            TaskAssignee temp = (TaskAssignee)obj;
            return this.Equals(temp);
        }


        /// <summary>
        /// ReferenceEquals returns true for two nulls or one instance; the object casts keep the
        /// null tests from re-entering this operator.
        /// </summary>
        public static bool operator ==(TaskAssignee obj1, TaskAssignee obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAssignee obj1, TaskAssignee obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(TaskAssignee obj1, object obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || obj2 == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAssignee obj1, object obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, TaskAssignee obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return ((object)obj2).Equals(obj1);
        }


        public static bool operator !=(object obj1, TaskAssignee obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Multiplies by 397 and XORs in the User hash, wrapping on overflow in the default
        /// unchecked context; a base hash of 5 and a User hash of 3 give 5*397 = 1985, then 1985 ^
        /// 3 = 1986.
        /// </summary>
        public override Int32 GetHashCode() {
            Int32 hash = base.GetHashCode();

            hash = (hash * 397) ^ (EquatableUtils.GetObjectHashCode(this.User));

            return hash;
        }
    }
}
