/*
 * Serializable sync header that carries a WaybillId and a CompanyId on top of LongIdSyncHeader.
 * Equality is layered: the typed Equals runs the SyncHeader<long> comparison first and then both
 * ids, and Equals(object) adds an exact runtime-type check. Each == or != overload disposes of the
 * same-reference and null cases before calling Equals. GetHashCode mixes the same fields, so equal
 * headers hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressWaybillToCompanySyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public long WaybillId { get; set; }
        [DataMember]
        public long CompanyId { get; set; }
        public bool Equals(WordPressWaybillToCompanySyncHeader other)
        {
            // Casting to SyncHeader<long> selects that level's typed Equals, so the inherited
            // header state is compared before the ids.
            if (!base.Equals((SyncHeader<long>) other))
            {
                return false;
            }
            return WaybillId == other.WaybillId && CompanyId == other.CompanyId;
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
            // Requires an exact type match, so instances of different header classes never compare
            // equal here, even with matching ids.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressWaybillToCompanySyncHeader) obj;
            return Equals(o);
        }
        public static bool operator ==(WordPressWaybillToCompanySyncHeader obj1,
            WordPressWaybillToCompanySyncHeader obj2)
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
        public static bool operator !=(WordPressWaybillToCompanySyncHeader obj1,
            WordPressWaybillToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Lets comparisons with an object-typed operand follow these rules, ending in
        /// Equals(object).
        /// </summary>
        public static bool operator ==(WordPressWaybillToCompanySyncHeader obj1, object obj2)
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
        public static bool operator !=(WordPressWaybillToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressWaybillToCompanySyncHeader obj2)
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
        public static bool operator !=(object obj1, WordPressWaybillToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // WaybillId is mixed before CompanyId. With parent hash 0, WaybillId 2 and CompanyId
            // 3: 2 * 397 = 794, and 794 ^ 3 = 793.
            return (base.GetHashCode() * 397 ^ WaybillId.GetHashCode()) * 397 ^ CompanyId.GetHashCode();
        }
    }
}
