/*
 * Serializable record that links a contact id to a waybill id on top of WordPressEntity, with each
 * property carrying a WordPressMapping label. The typed Equals compares the base state through a
 * cast base call, then both ids. Equals(object) demands the exact runtime type, and the operator
 * overloads settle the same-reference and null cases before calling Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressWaybillToContact : WordPressEntity
    {
        [WordPressMapping(AdminLabel = "ContactId")]
        [DataMember]
        public long ContactId { get; set; }
        [WordPressMapping(AdminLabel = "WaybillId")]
        [DataMember]
        public long WaybillId { get; set; }
        public bool Equals(WordPressWaybillToContact other)
        {
            if (!base.Equals((WordPressEntity) other))
            {
                return false;
            }
            // Both ids must match. Testing them in a different order from the hash below does not
            // change the result, because every field must be equal either way.
            return WaybillId == other.WaybillId && ContactId == other.ContactId;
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
            if (obj.GetType() != GetType())
            {
                // Any other runtime type, including a subclass, is unequal here, even when the ids
                // agree.
                return false;
            }
            var o = (WordPressWaybillToContact) obj;
            return Equals(o);
        }
        public static bool operator ==(WordPressWaybillToContact obj1, WordPressWaybillToContact obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object) obj1 == null || (object) obj2 == null)
            {
                // The object casts turn these into reference null checks instead of calls back
                // into the overloaded operators.
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressWaybillToContact obj1, WordPressWaybillToContact obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(WordPressWaybillToContact obj1, object obj2)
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
        public static bool operator !=(WordPressWaybillToContact obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressWaybillToContact obj2)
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
        public static bool operator !=(object obj1, WordPressWaybillToContact obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // ContactId is mixed before WaybillId. With base hash 0, ContactId 2 and WaybillId 3:
            // 2 * 397 = 794, and 794 ^ 3 = 793.
            return (base.GetHashCode() * 397 ^ ContactId.GetHashCode()) * 397 ^ WaybillId.GetHashCode();
        }
    }
}
