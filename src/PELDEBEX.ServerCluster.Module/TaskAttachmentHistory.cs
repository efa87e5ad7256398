/*
 * Records one change to a task attachment. It adds its own public TaskId and OrderIndex, the
 * source record id and the AccessOperation to everything TaskAttachment holds, but carries no user
 * id. Equality and hashing first defer to TaskAttachment, then cover the four added values.
 */
using System;

using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Module {
    [Serializable]
    [DataContract]
	public class TaskAttachmentHistory : TaskAttachment, IHistoryBase {
		/// <summary>
		/// Separate from TaskAttachment's private _taskId, which this class cannot reach.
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


		/// <summary>
		/// Defaults to Int32.MinValue, while the base's private index defaults to 0.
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
        [DataMember]
        public Guid OriginalId {
			get {
				return this._originalId;
			}
			set {
				this._originalId = value;
			}
		}


		private AccessOperation _access = AccessOperation.None;
        [DataMember]
        public AccessOperation Operation {
			get {
				return this._access;
			}
			set {
				this._access = value;
			}
		}


        /// <summary>
        /// Binds to TaskAttachment.Equals(TaskAttachment), so BinaryFileId, AttachmentName, TempLoc
        /// and IconIndex must match before OriginalId, Operation, TaskId and OrderIndex are
        /// compared.
        /// </summary>
        public bool Equals(TaskAttachmentHistory other) {
            if (!base.Equals(other)) {
                return false;
            }
            
            return (this.OriginalId == other.OriginalId && this.Operation == other.Operation) && this.TaskId == other.TaskId && this.OrderIndex == other.OrderIndex;
        }


        public override bool Equals(object obj) {
            if (obj == (object)this) {
                return true;
            }

            if (obj == null) {
                return false;
            }

            if (obj.GetType() != this.GetType()) {
                return false;
            }

            TaskAttachmentHistory temp = (TaskAttachmentHistory)obj;
            return this.Equals(temp);
        }


        public static bool operator ==(TaskAttachmentHistory obj1, TaskAttachmentHistory obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAttachmentHistory obj1, TaskAttachmentHistory obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(TaskAttachmentHistory obj1, object obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || obj2 == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAttachmentHistory obj1, object obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// obj2's virtual Equals(object) decides, and its exact-type check makes any obj1 that is
        /// not a TaskAttachmentHistory unequal.
        /// </summary>
        public static bool operator ==(object obj1, TaskAttachmentHistory obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return ((object)obj2).Equals(obj1);
        }


        public static bool operator !=(object obj1, TaskAttachmentHistory obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Extends TaskAttachment's hash with the four history values in the order Equals checks
        /// them, so equal instances hash alike.
        /// </summary>
        public override Int32 GetHashCode() {
            Int32 hash = base.GetHashCode();

            hash = (hash * 397) ^ this.OriginalId.GetHashCode();
            hash = (hash * 397) ^ this.Operation.GetHashCode();

            hash = (hash * 397) ^ this.TaskId.GetHashCode();
            hash = (hash * 397) ^ this.OrderIndex.GetHashCode();            

            return hash;
        }
    }
}
