/*
 * Describes one tracking record for a task: status, percent complete, acting user and modification
 * time, plus three private values (TaskId, StatusId and OrderIndex). Equality is layered:
 * ObjectBase decides first, then the four public properties are compared. GetHashCode folds in
 * exactly those same members, so objects that compare equal also hash alike. The private members
 * carry a Field attribute but no DataMember, and they take part in neither equality nor hashing.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

#pragma warning disable 1591


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    [Item("TaskTracking")]
    public class TaskTracking : ObjectBase, IEquatable<TaskTracking>
    {
        [DataMember]
        public TaskStatus Status { get; set; }

        [DataMember]
        [Field("PercentComplete")]
        public decimal PercentComplete { get; set; }

        [DataMember]
        [Field("UserId")]
        public Guid UserId { get; set; }

        [DataMember]
        [Field("ModifiedOn")]
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// Private, so subclasses cannot reach it; TaskTrackingHistory declares its own public
        /// TaskId, StatusId and OrderIndex as separate properties.
        /// </summary>
        [Field("TaskId")]
        private Guid TaskId { get; set; }

        [Field("StatusId")]
        private Guid StatusId { get; set; }

        [Field("OrderIndex")]
        private Int32 OrderIndex { get; set; }

        public bool Equals(TaskTracking other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // DateTime equality compares ticks only, so ModifiedOn values that differ only in Kind
            // count as equal; decimal equality ignores scale, so 50 and 50.00 match.
            return Status == other.Status && PercentComplete == other.PercentComplete && UserId == other.UserId && ModifiedOn == other.ModifiedOn;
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
            // Requires an exact runtime type match, so a TaskTracking never equals a
            // TaskTrackingHistory holding the same values through this method.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TaskTracking)obj);
        }

        public static bool operator ==(TaskTracking obj1, TaskTracking obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Uses ReferenceEquals rather than == null, because obj1 == null here would bind to
            // this same operator and recurse without end.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TaskTracking obj1, TaskTracking obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(TaskTracking obj1, object obj2)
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

        public static bool operator !=(TaskTracking obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, TaskTracking obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The operands are swapped so that the TaskTracking instance's own Equals override
            // makes the decision.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, TaskTracking obj2)
        {
            return !(obj1 == obj2);
        }

        public override Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                // Each member is combined by multiplying and then XORing; for example, a running
                // hash of 2 and a member hash of 5 give 2*397 ^ 5 = 799, and unchecked keeps
                // overflow wrapping even in a checked build.
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Status);
                hashCode = (hashCode * 397) ^ PercentComplete.GetHashCode();
                hashCode = (hashCode * 397) ^ UserId.GetHashCode();
                hashCode = (hashCode * 397) ^ ModifiedOn.GetHashCode();
                return hashCode;
            }
        }
    }
}
