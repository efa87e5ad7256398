/*
 * Extends PhoneRecordingCapture with a serialized OriginalId Guid and an AccessOperation, and adds
 * both to equality and hashing. Equals(object) insists on the exact runtime type and then uses the
 * typed Equals. The typed Equals requires the base part, including PhoneRecordingId, to match
 * before it checks the two added values. All == overloads route through Equals, and each !=
 * negates its ==.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class PhoneRecordingCaptureHistory : PhoneRecordingCapture, IHistoryBase
    {
        /// <summary>
        /// Backing fields without validation; each is exposed through a DataMember property.
        /// </summary>
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        /// <summary>
        /// Short-circuits on the base comparison, so OriginalId and Operation only matter once the
        /// inherited data already matches.
        /// </summary>
        public bool Equals(PhoneRecordingCaptureHistory other)
        {
            if (!base.Equals(other)) return false;
            return OriginalId == other.OriginalId &&
            Operation == other.Operation;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;

            if (ReferenceEquals(obj, null)) return false;

            // Because the runtime types must be identical, a history entry never equals a plain
            // PhoneRecordingCapture here, even with the same id.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneRecordingCaptureHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneRecordingCaptureHistory obj1, PhoneRecordingCaptureHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneRecordingCaptureHistory obj1, PhoneRecordingCaptureHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixed object overloads so a comparison against an object-typed value still reaches
        /// Equals instead of comparing references.
        /// </summary>
        public static bool operator ==(PhoneRecordingCaptureHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneRecordingCaptureHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneRecordingCaptureHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // The PhoneRecordingCaptureHistory operand is put on the left so its Equals(object)
            // makes the decision.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneRecordingCaptureHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked lets each multiply by 397 wrap; a base hash of 2 and an OriginalId hash of
            // 5 give 2*397 = 794, then 794 ^ 5 = 799, and Operation is folded in with one more
            // multiply and XOR.
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }
    }
}
