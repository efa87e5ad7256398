/*
 * Describes a file attached to a task: a binary file id and a display name. TempLoc and IconIndex
 * are neither data members nor Field-mapped, and the private TaskId and OrderIndex are
 * Field-mapped only. Equality covers ObjectBase's check and the four IAttachment values, including
 * the two unmapped ones. TaskId and OrderIndex are left out of both Equals and GetHashCode, and
 * ToString shows the attachment name.
 */
using System;

using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module {
    [Serializable]
    [DataContract]
    [Item("TaskAttachment")]
    public class TaskAttachment : ObjectBase, IEquatable<TaskAttachment>, IAttachment {
        #region IAttachment Members
        private Guid _binaryFileId = Guid.Empty;
        [Field("BinaryFileId")][DataMember] public Guid BinaryFileId {
            get {
                return this._binaryFileId;
            }
            set {
                this._binaryFileId = value;
            }
        }


        private String _attachmentName = String.Empty;
        [DataMember][Field("AttachmentName")] public String AttachmentName {
            get {
                return this._attachmentName;
            }
            set {
                this._attachmentName = value;
            }
        }


        /// <summary>
        /// It has no DataMember or Field attribute, so a data-contract round trip drops it, yet it
        /// still counts in Equals and GetHashCode.
        /// </summary>
        private String _tempLoc = String.Empty;
        public String TempLoc {
            get {
                return this._tempLoc;
            }
            set {
                this._tempLoc = value;
            }
        }


        private Int32 _iconIndex = 0;
        public Int32 IconIndex {
            get {
                return this._iconIndex;
            }
            set {
                this._iconIndex = value;
            }
        }
        #endregion

        /// <summary>
        /// Returns AttachmentName as stored, which is String.Empty on a new instance.
        /// </summary>
        public override String ToString() {
            return this.AttachmentName;
        }


        /// <summary>
        /// Private and not a DataMember; only the Field attribute exposes it, and equality ignores
        /// it.
        /// </summary>
        private Guid _taskId = new Guid("{6B45AEA4-A3DE-44E3-B3D8-3F04509AACC5}");
        [Field("TaskId")] private Guid TaskId {
            get {
                return this._taskId;
            }
            set {
                this._taskId = value;
            }
        }


        private Int32 _orderIndex = 0;
        [Field("OrderIndex")] private Int32 OrderIndex {
            get {
                return this._orderIndex;
            }
            set {
                this._orderIndex = value;
            }
        }


        public bool Equals(TaskAttachment other) {
            if (!base.Equals(other)) {
                return false;
            }

            // String == compares by value and ordinally, so names that differ only in case are
            // unequal.
            return (this.BinaryFileId == other.BinaryFileId && this.AttachmentName == other.AttachmentName && this.TempLoc == other.TempLoc && this.IconIndex == other.IconIndex);
        }


        public override bool Equals(object obj) {
            if (obj == (object)this) {
                return true;
            }

            if (obj == null) {
                return false;
            }

            // An exact runtime-type match is required, so a TaskAttachmentHistory never equals a
            // TaskAttachment.
            if (obj.GetType() != this.GetType()) {
                return false;
            }

            TaskAttachment temp = (TaskAttachment)obj;
            return this.Equals(temp);
        }


        /// <summary>
        /// ReferenceEquals handles two nulls or one instance; the object casts keep the null tests
        /// from recursing into this operator.
        /// </summary>
        public static bool operator ==(TaskAttachment obj1, TaskAttachment obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAttachment obj1, TaskAttachment obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(TaskAttachment obj1, object obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || obj2 == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskAttachment obj1, object obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, TaskAttachment obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return ((object)obj2).Equals(obj1);
        }


        public static bool operator !=(object obj1, TaskAttachment obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Folds each compared value into the base hash as hash*397 XOR the value's hash, in the
        /// order of Equals(TaskAttachment). Any value added to Equals needs a matching step here.
        /// </summary>
        public override Int32 GetHashCode() {
            Int32 hash = base.GetHashCode();

            hash = (hash * 397) ^ this.BinaryFileId.GetHashCode();
            hash = (hash * 397) ^ (EquatableUtils.GetObjectHashCode(this.AttachmentName));
            hash = (hash * 397) ^ (EquatableUtils.GetObjectHashCode(this.TempLoc));
            hash = (hash * 397) ^ this.IconIndex.GetHashCode();

            return hash;
        }
    }
}
