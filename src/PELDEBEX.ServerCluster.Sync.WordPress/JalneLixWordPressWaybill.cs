/*
 * Gives a serializable record, which adds an int WaybillNumber to a generic base entity,
 * field-by-field equality. The typed Equals checks the base state and then WaybillNumber, and
 * Equals(object) adds an exact runtime-type check. Each == and != overload settles the
 * same-reference and null cases, then hands off to one of those two Equals methods, so GetHashCode
 * mixes exactly the fields they compare.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [Item("JalneLixWordPressWaybill")]
    [DataContract]
    public class JalneLixWordPressWaybill :
        JalneLixWordPressEntity<WordPressWaybill>, IEquatable<JalneLixWordPressWaybill>
    {
        [Field("WaybillNumber")]
        [DataMember]
        public int WaybillNumber { get; set; }
        public bool Equals(JalneLixWordPressWaybill other)
        {
            if (!base.Equals((JalneLixWordPressEntity<WordPressWaybill>) other))
            {
                return false;
            }
            return WaybillNumber == other.WaybillNumber;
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
            // Requires an exact type match, so a derived instance never equals a plain one here,
            // even when every shared field agrees.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixWordPressWaybill) obj;
            return Equals(o);
        }
        public static bool operator ==(JalneLixWordPressWaybill obj1, JalneLixWordPressWaybill obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Casting to object keeps these null tests as reference comparisons, so they do not
            // re-enter the user-defined operators.
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressWaybill obj1, JalneLixWordPressWaybill obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(JalneLixWordPressWaybill obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixWordPressWaybill obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixWordPressWaybill obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object) obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, JalneLixWordPressWaybill obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // Multiplies the base hash by 397, then XORs in the number; overflow wraps unless
            // checked arithmetic is on. Base hash 1 and WaybillNumber 5 give 397 ^ 5 = 392.
            return base.GetHashCode() * 397 ^ WaybillNumber.GetHashCode();
        }
    }
}
