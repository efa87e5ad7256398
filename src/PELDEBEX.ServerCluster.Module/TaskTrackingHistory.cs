/*
 * Extends a task tracking record into a history entry. It adds the original record's Guid and the
 * access operation, and exposes TaskId, StatusId and OrderIndex as public data members. Equality
 * chains through TaskTracking, so two entries match only when ObjectBase, the tracking values and
 * all five members here agree. GetHashCode extends the base hash over the same five members in the
 * same way.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TaskTrackingHistory : TaskTracking, IHistoryBase
    {
        /// <summary>
        /// These three are new public properties, independent of the same-named private ones on
        /// TaskTracking; setting one here leaves the base's private value untouched.
        /// </summary>
        [DataMember]
        public Guid TaskId { get; set; }

        [DataMember]
        public Guid StatusId { get; set; }

        [DataMember]
        public Int32 OrderIndex { get; set; }

        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// StatusId is part of equality and the hash, so entries differing only in StatusId
        /// compare unequal.
        /// </summary>
        public bool Equals(TaskTrackingHistory other)
        {
            // Because other is typed TaskTrackingHistory, this binds to
            // TaskTracking.Equals(TaskTracking), which checks ObjectBase and the four tracking
            // values first.
            if (!base.Equals(other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation && TaskId == other.TaskId && StatusId == other.StatusId && OrderIndex == other.OrderIndex;
        }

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
            // Follows the same exact-type rule as the base: an instance of any further subclass
            // never equals a plain TaskTrackingHistory through this method.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TaskTrackingHistory)obj);
        }

        public static bool operator ==(TaskTrackingHistory obj1, TaskTrackingHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // ReferenceEquals avoids re-entering this operator when comparing against null.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TaskTrackingHistory obj1, TaskTrackingHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(TaskTrackingHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TaskTrackingHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, TaskTrackingHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, TaskTrackingHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override Int32 GetHashCode()
        {
            unchecked
            {
                // Starts from TaskTracking.GetHashCode, which already covers the tracking values,
                // then folds in the history members with the same multiply by 397 and XOR.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                hashCode = (hashCode * 397) ^ Operation.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskId.GetHashCode();
                hashCode = (hashCode * 397) ^ StatusId.GetHashCode();
                hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();
                return hashCode;
            }
        }
    }
}
