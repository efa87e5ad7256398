/*
 * Records one change to a task assignment. It keeps everything TaskAssignee holds and adds public
 * TaskId, UserId and OrderIndex values, the source record id and the AccessOperation applied.
 * Equality and hashing chain to TaskAssignee first, then cover all five added values in the same
 * order.
 */
using System;

using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;



namespace PELDEBEX.ServerCluster.Module {

    [Serializable]
    [DataContract]
    public class TaskAssigneeHistory : TaskAssignee, IHistoryBase {

        /// <summary>
        /// This is a new field, separate from TaskAssignee's private _taskId; reading or writing it
        /// never touches the base value. UserId and OrderIndex below work the same way.
        /// </summary>
        private Guid _taskId = Guid.Empty;
        [DataMember] public Guid TaskId {
            get {
                return this._taskId;
            }
            set {
                this._taskId = value;
            }
        }


        private Guid _userId = Guid.Empty;
        [DataMember] public Guid UserId {
            get {
                return this._userId;
            }
            set {
                this._userId = value;
            }
        }


        /// <summary>
        /// Defaults to Int32.MinValue, while the base's private index starts at 0, so an unset
        /// history index is unequal to one set to 0.
        /// </summary>
        private Int32 _orderIndex = Int32.MinValue;
        [DataMember] public Int32 OrderIndex {
            get {
                return this._orderIndex;
            }
            set {
                this._orderIndex = value;
            }
        }


        private Guid _originalId = Guid.Empty;
        [DataMember] public Guid OriginalId {
            get {
                return this._originalId;
            }
            set {
                this._originalId = value;
            }
        }


        /// <summary>
        /// Stays AccessOperation.None until an operation is assigned.
        /// </summary>
        private AccessOperation _access = AccessOperation.None;
        [DataMember] public AccessOperation Operation {
            get {
                return this._access;
            }
            set {
                this._access = value;
            }
        }


        /// <summary>
        /// base.Equals(other) binds to TaskAssignee.Equals(TaskAssignee), the more specific
        /// overload. That call checks ObjectBase equality and User before the five history values
        /// here are compared.
        /// </summary>
        public bool Equals(TaskAssigneeHistory other) {
            if (!base.Equals(other)) {
                return false;
            }
            
            return (this.OriginalId == other.OriginalId && this.Operation == other.Operation) && this.TaskId == other.TaskId && this.UserId == other.UserId && this.OrderIndex == other.OrderIndex;
        }


        public override bool Equals(object obj) {
            if (obj == (object)this) {
                return true;
            }

            if (obj == null) {
                return false;
            }

            // The exact-type check keeps a history record from matching a plain TaskAssignee that
            // has the same User.
            if (obj.GetType() != this.GetType()) {
                return false;
            }

            TaskAssigneeHistory temp = (TaskAssigneeHistory)obj;
            return this.Equals(temp);
        }


        public static bool operator ==(TaskAssigneeHistory obj1, TaskAssigneeHistory obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAssigneeHistory obj1, TaskAssigneeHistory obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(TaskAssigneeHistory obj1, object obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || obj2 == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAssigneeHistory obj1, object obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// The virtual Equals(object) on obj2 makes the decision, so an obj1 of any other type
        /// yields false.
        /// </summary>
        public static bool operator ==(object obj1, TaskAssigneeHistory obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return ((object)obj2).Equals(obj1);
        }


        public static bool operator !=(object obj1, TaskAssigneeHistory obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Starts from TaskAssignee's hash, which already folds in User. It then folds the five
        /// history values in the order Equals checks them, each step as hash*397 XOR the value's
        /// hash.
        /// </summary>
        public override Int32 GetHashCode() {
            Int32 hash = base.GetHashCode();

            hash = (hash * 397) ^ this.OriginalId.GetHashCode();
            hash = (hash * 397) ^ this.Operation.GetHashCode();

            hash = (hash * 397) ^ this.TaskId.GetHashCode();
            hash = (hash * 397) ^ this.UserId.GetHashCode();
            hash = (hash * 397) ^ this.OrderIndex.GetHashCode();
            return hash;
        }
    }
}
