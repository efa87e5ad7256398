/*
 * A serializable record that holds a single PhoneRecordingId string on top of ObjectBase, with
 * value equality. Equals(object) requires the exact runtime type and then calls the typed Equals.
 * The typed Equals defers to the base comparison and then compares the id. The == and != overloads
 * all reduce to that Equals, and GetHashCode mixes the id into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Item(nameof(PhoneRecordingCapture))]
    [Serializable]
    [DataContract]
    public class PhoneRecordingCapture : ObjectBase, IEquatable<PhoneRecordingCapture>
    {
        /// <summary>
        /// Backing field with no validation; null and empty are both stored as given.
        /// </summary>
        private string _phoneRecordingId;

        [Field(nameof(PhoneRecordingId))]
        [DataMember]
        public string PhoneRecordingId
        {
            get { return _phoneRecordingId; }
            set { _phoneRecordingId = value; }
        }

        /// <summary>
        /// The base comparison runs first; only when it passes is PhoneRecordingId compared, and
        /// string == is ordinal and case-sensitive, so "A1" and "a1" differ.
        /// </summary>
        public bool Equals(PhoneRecordingCapture other)
        {
            if (!base.Equals(other)) return false;
            return PhoneRecordingId == other.PhoneRecordingId;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;

            if (ReferenceEquals(obj, null)) return false;

            // Exact GetType match, so an instance of a subclass never equals a
            // PhoneRecordingCapture here even with the same id.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneRecordingCapture)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneRecordingCapture obj1, PhoneRecordingCapture obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneRecordingCapture obj1, PhoneRecordingCapture obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// These overloads keep value equality when the other operand is typed as object.
        /// </summary>
        public static bool operator ==(PhoneRecordingCapture obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneRecordingCapture obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneRecordingCapture obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // Calls Equals on the typed operand so the outcome does not depend on which side of ==
            // it appears.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneRecordingCapture obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked lets base hash * 397 wrap instead of throwing; a base hash of 2 becomes
            // 794 before the id's hash is XORed in.
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ PhoneRecordingId.GetObjectHashCode();
                return result;
            }
        }
    }
}
