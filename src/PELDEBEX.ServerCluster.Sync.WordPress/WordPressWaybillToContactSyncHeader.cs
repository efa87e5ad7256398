/*
 * Serializable sync header that holds a WaybillId and a ContactId on top of LongIdSyncHeader. The
 * typed Equals runs the SyncHeader<long> comparison first, then both ids, and Equals(object) adds
 * an exact runtime-type check. The == and != overloads deal with the same-reference and null cases
 * before calling Equals. GetHashCode mixes the same fields, so headers that compare equal hash
 * alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressWaybillToContactSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public long WaybillId { get; set; }
        [DataMember]
        public long ContactId { get; set; }
        public bool Equals(WordPressWaybillToContactSyncHeader other)
        {
            // The cast selects the typed Equals at the SyncHeader<long> level, so inherited header
            // state is compared before the ids.
            if (!base.Equals((SyncHeader<long>) other))
            {
                return false;
            }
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
            // Requires an exact type match: another header class never compares equal here, even
            // with matching ids.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressWaybillToContactSyncHeader) obj;
            return Equals(o);
        }
        public static bool operator ==(WordPressWaybillToContactSyncHeader obj1,
            WordPressWaybillToContactSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressWaybillToContactSyncHeader obj1,
            WordPressWaybillToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Overloads taking object route comparisons with object-typed operands through
        /// Equals(object).
        /// </summary>
        public static bool operator ==(WordPressWaybillToContactSyncHeader obj1, object obj2)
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
        public static bool operator !=(WordPressWaybillToContactSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressWaybillToContactSyncHeader obj2)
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
        public static bool operator !=(object obj1, WordPressWaybillToContactSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // WaybillId is mixed before ContactId. With parent hash 0, WaybillId 2 and ContactId
            // 3: 2 * 397 = 794, and 794 ^ 3 = 793.
            return (base.GetHashCode() * 397 ^ WaybillId.GetHashCode()) * 397 ^ ContactId.GetHashCode();
        }
    }
}
