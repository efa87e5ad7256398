/*
 * Extends Phone with two serialized values, an OriginalId Guid and an AccessOperation, and adds
 * both to equality and hashing on top of what Phone already compares. Equals(object) first
 * requires the exact runtime type and then hands off to the typed Equals. The typed Equals asks
 * the base first and then checks the two added values. Every == overload ends in Equals, and each
 * != is the negation of its matching ==, so the two operators cannot disagree.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class PhoneHistory : Phone, IHistoryBase
    {
        /// <summary>
        /// Plain backing fields with no validation; they are exposed through the DataMember
        /// properties below.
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
        /// A false base comparison returns immediately, so the added values are only read once the
        /// Phone part already matches.
        /// </summary>
        public bool Equals(PhoneHistory other)
        {
            if (!base.Equals(other)) return false;
            return OriginalId == other.OriginalId &&
            Operation == other.Operation;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;

            if (ReferenceEquals(obj, null)) return false;

            // The exact-type check means a PhoneHistory never equals a plain Phone, or a further
            // subclass, through this path, even when all shared data matches.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneHistory)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneHistory obj1, PhoneHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneHistory obj1, PhoneHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The overloads that take object let a comparison against an object-typed value use Equals
        /// rather than reference identity.
        /// </summary>
        public static bool operator ==(PhoneHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // The arguments are turned around so the PhoneHistory operand's Equals(object)
            // decides, whichever side it was written on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing; with a base
            // hash of 2 and an OriginalId hash of 5 the first step gives 2*397 = 794, then 794 ^ 5
            // = 799, before Operation is mixed in the same way.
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
