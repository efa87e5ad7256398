/*
 * Extends PhoneStage with a serialized OriginalId Guid and an AccessOperation, and adds both to
 * equality and hashing. Equals(object) demands the exact runtime type before it calls the typed
 * Equals. The typed Equals requires Name, IsDefault, OrderIndex and the base data to match before
 * it checks the two added values. All == overloads route through Equals, and each != negates its
 * ==.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class PhoneStageHistory : PhoneStage, IHistoryBase
    {
        /// <summary>
        /// Backing fields without validation, exposed through DataMember properties.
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
        /// Returns false as soon as the inherited stage data differs; OriginalId and Operation are
        /// only compared after that.
        /// </summary>
        public bool Equals(PhoneStageHistory other)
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
            // PhoneStage here.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneStageHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneStageHistory obj1, PhoneStageHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneStageHistory obj1, PhoneStageHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// These overloads keep value equality when the other side is typed as object.
        /// </summary>
        public static bool operator ==(PhoneStageHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneStageHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneStageHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // The PhoneStageHistory operand's Equals(object) decides, whichever side of == it was
            // on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneStageHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // The base hash already leaves OrderIndex out; OriginalId and Operation are then mixed
            // in with wrapping multiply-by-397 and XOR, so 2 and 5 give 794 ^ 5 = 799 after the
            // first step.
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
