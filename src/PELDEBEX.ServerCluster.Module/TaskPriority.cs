/*
 * Describes one task priority level: name, icon index, default flag and order position, each
 * Field-mapped and exposed as a data member. Equality combines ObjectBase's check with all four
 * values, and GetHashCode folds the same four. ToString shows the name, so priorities display by
 * name.
 */
using System;

using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module {
    [Serializable]
    [DataContract]
    [Item("TaskPriority")]
    public class TaskPriority : ObjectBase, IEquatable<TaskPriority>, IDefault, IOrderIndex, IName {
        #region IName Members
        private String _name = String.Empty;
        [Field("Name")][DataMember] public String Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }


        private Int32 _iconIndex = 0;
        [Field("IconIndex")][DataMember] public Int32 IconIndex {
            get {
                return this._iconIndex;
            }
            set {
                this._iconIndex = value;
            }
        }


        /// <summary>
        /// Each instance stores its own flag; nothing here limits the default mark to one priority.
        /// </summary>
        private Boolean _isDefault = false;
        [Field("IsDefault")][DataMember] public Boolean IsDefault {
            get {
                return this._isDefault;
            }
            set {
                this._isDefault = value;
            }
        }


        /// <summary>
        /// Starts at 0; nothing here checks that order positions are unique or contiguous.
        /// </summary>
        private Int32 _orderIndex = 0;
        [Field("OrderIndex")][DataMember] public Int32 OrderIndex {
            get {
                return this._orderIndex;
            }
            set {
                this._orderIndex = value;
            }
        }
        #endregion


        /// <summary>
        /// Returns Name as stored, which is String.Empty on a new instance.
        /// </summary>
        public override String ToString() {
            return this.Name;
        }


        /// <summary>
        /// Once ObjectBase's check passes, a renamed copy, or one with a changed IconIndex,
        /// IsDefault or OrderIndex, is still unequal.
        /// </summary>
        public bool Equals(TaskPriority other) {
            if (!base.Equals(other)) {
                return false;
            }

            return (this.Name == other.Name && this.IconIndex == other.IconIndex && this.IsDefault == other.IsDefault && this.OrderIndex == other.OrderIndex);
        }


        public override bool Equals(object obj) {
            if (obj == (object)this) {
                return true;
            }

            if (obj == null) {
                return false;
            }

            // The exact type must match, so a subclass instance never equals a TaskPriority.
            if (obj.GetType() != this.GetType()) {
                return false;
            }

            TaskPriority temp = (TaskPriority)obj;
            return this.Equals(temp);
        }


        public static bool operator ==(TaskPriority obj1, TaskPriority obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskPriority obj1, TaskPriority obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// obj2 is typed object, so obj1.Equals binds to the Equals(object) override and goes
        /// through its type check.
        /// </summary>
        public static bool operator ==(TaskPriority obj1, object obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || obj2 == null) {
                return false;
            }

            return obj1.Equals(obj2);
        }


        public static bool operator !=(TaskPriority obj1, object obj2) {
            return !(obj1 == obj2);
        }


        public static bool operator ==(object obj1, TaskPriority obj2) {
            if (ReferenceEquals(obj1, obj2)) {
                return true;
            }

            if ((object)obj1 == null || ((object)obj2) == null) {
                return false;
            }

            return ((object)obj2).Equals(obj1);
        }


        public static bool operator !=(object obj1, TaskPriority obj2) {
            return !(obj1 == obj2);
        }


        /// <summary>
        /// Folds Name, IconIndex, IsDefault and OrderIndex into the base hash as hash*397 XOR the
        /// value's hash, matching Equals. With a base hash of 0 and a Name hash of 7, the first
        /// step gives 0*397 ^ 7 = 7.
        /// </summary>
        public override Int32 GetHashCode() {
            Int32 hash = base.GetHashCode();

            hash = (hash * 397) ^ (EquatableUtils.GetObjectHashCode(this.Name));
            hash = (hash * 397) ^ this.IconIndex.GetHashCode();
            hash = (hash * 397) ^ this.IsDefault.GetHashCode();
            hash = (hash * 397) ^ this.OrderIndex.GetHashCode();

            return hash;
        }
    }
}
