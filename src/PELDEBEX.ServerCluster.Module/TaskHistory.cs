/*
 * Records one change to a task. It carries all Task data plus the status, priority and type ids,
 * the source record id and the AccessOperation applied. Equals(TaskHistory) first applies Task's
 * equality, then compares the five added values. GetHashCode chains Task's hash the same way, and
 * every operator routes through these two methods.
 */
using System;

using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module {
    [Serializable]
    [DataContract]
    public class TaskHistory : Task, IHistoryBase {

        /// <summary>
        /// Starts as Guid.Empty until a status id is assigned; PriorityId, TypeId and OriginalId
        /// behave the same way.
        /// </summary>
        private Guid _statusId = Guid.Empty;
        [DataMember] public Guid StatusId {
            get {
                return this._statusId;
            }
            set {
                this._statusId = value;
            }
        }


        private Guid _priorityId = Guid.Empty;
        [DataMember] public Guid PriorityId {
            get {
                return this._priorityId;
            }
            set {
                this._priorityId = value;
            }
        }


        private Guid _typeId = Guid.Empty;
        [DataMember] public Guid TypeId {
            get {
                return this._typeId;
            }
            set {
                this._typeId = value;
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
        /// base.Equals(other) resolves against the Equals overloads Task declares. The five history
        /// values are compared only when that call returns true.
        /// </summary>
        public bool Equals(TaskHistory other) {
            if (!base.Equals(other)) {
                return false;
            }
            
            return (this.StatusId == other.StatusId && this.PriorityId == other.PriorityId && this.TypeId == other.TypeId && this.OriginalId == other.OriginalId && this.Operation == other.Operation);
        }


        public override bool Equals(object obj) {
            if (obj == (object)this) {
                return true;
            }

            if (obj == null) {
                return false;
            }

            // The runtime types must match exactly, so a TaskHistory never equals a plain Task.
            if (obj.GetType() != this.GetType()) {
                return false;
            }

            TaskHistory temp = (TaskHistory)obj;
            return this.Equals(temp);
        }


        /// <summary>
        /// Returns true at once for two nulls or one instance; the object casts keep the null tests
        /// that follow off this operator.
        /// </summary>
        public static bool operator ==(TaskHistory obj1, TaskHistory obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskHistory obj1, TaskHistory obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(TaskHistory obj1, object obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || obj2 == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskHistory obj1, object obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// obj2's override of Equals(object) decides, and its type check rejects any obj1 that is
        /// not a TaskHistory.
        /// </summary>
        public static bool operator ==(object obj1, TaskHistory obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return ((object)obj2).Equals(obj1);
        }


        public static bool operator !=(object obj1, TaskHistory obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Starts from Task's hash and folds in StatusId, PriorityId, TypeId, OriginalId and
        /// Operation in that order, each as hash*397 XOR the value's hash. With a base hash of 1
        /// and a StatusId hash of 2, the first step gives 397 ^ 2 = 399.
        /// </summary>
        public override Int32 GetHashCode() {
            Int32 hash = base.GetHashCode();

            hash = (hash * 397) ^ this.StatusId.GetHashCode();
            hash = (hash * 397) ^ this.PriorityId.GetHashCode();
            hash = (hash * 397) ^ this.TypeId.GetHashCode();
            hash = (hash * 397) ^ this.OriginalId.GetHashCode();
            hash = (hash * 397) ^ this.Operation.GetHashCode();

            return hash;
        }
    }
}
