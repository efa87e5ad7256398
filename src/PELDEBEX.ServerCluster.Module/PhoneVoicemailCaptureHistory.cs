/*
 * Extends a PhoneVoicemailCapture with the id of the record it tracks and the access operation
 * performed, and adds value equality on top of the inherited comparison. Every equality path ends
 * in Equals(PhoneVoicemailCaptureHistory), which needs the base comparison to succeed before it
 * matches OriginalId and Operation. GetHashCode extends the base hash with the same two fields so
 * that equal histories hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    #region class PhoneVoicemailCaptureHistory +

    /// <summary> 
    ///  NOTE: DO NOT change this class 
    /// Represents the History of PhoneVoicemailCapture 
    /// </summary> 
    [Serializable]
    [DataContract]
    public class PhoneVoicemailCaptureHistory : PhoneVoicemailCapture,IHistoryBase
    {
        #region Fields

        private Guid m_originalId;
        private AccessOperation m_operation;

        #endregion

        #region Properties

        [DataMember]
        public Guid OriginalId
        {
            get { return m_originalId; }
            set { m_originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        #endregion

        #region object override

        public bool Equals(PhoneVoicemailCaptureHistory other)
        {
            // The inherited fields are compared first; the two history fields decide the result
            // only when those already match.
            if (!base.Equals(other))
            {
                return false;
            }

            return
                OriginalId == other.OriginalId &&
                    Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // This is an exact type check, so an instance of a further subclass never equals a
            // plain history, even when every value matches.
            if (obj.GetType() != GetType()) return false;
            PhoneVoicemailCaptureHistory other = (PhoneVoicemailCaptureHistory)obj;
            return Equals(other);
        }

        public static bool operator ==(PhoneVoicemailCaptureHistory obj1, PhoneVoicemailCaptureHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Casting to object makes this a reference null test instead of a recursive call back
            // into this operator.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneVoicemailCaptureHistory obj1, PhoneVoicemailCaptureHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(PhoneVoicemailCaptureHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // If obj2 has any other runtime type, it fails the exact type check in Equals(object)
            // and the result is false.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneVoicemailCaptureHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneVoicemailCaptureHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneVoicemailCaptureHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            int result = base.GetHashCode();

            unchecked
            {
                // The unchecked block lets the multiply wrap on overflow even in a checked build;
                // for example, a base hash of 2 becomes 794 before OriginalId's hash is XORed in.
                result = (result * 397) ^ OriginalId.GetHashCode();
                result = (result * 397) ^ Operation.GetHashCode();
                return result;
            }
        }

        #endregion
    }

    #endregion

}
