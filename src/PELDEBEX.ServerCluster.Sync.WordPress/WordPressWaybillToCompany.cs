/*
 * Serializable record that links a company id to a waybill id on top of WordPressEntity, with each
 * property tagged by a WordPressMapping label. Equality compares the base state through the cast
 * base call, then both ids. Equals(object) insists on the exact runtime type, and every operator
 * overload resolves the same-reference and null cases before delegating to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressWaybillToCompany : WordPressEntity
    {
        [WordPressMapping(AdminLabel = "CompanyId")]
        [DataMember]
        public long CompanyId { get; set; }
        [WordPressMapping(AdminLabel = "WaybillId")]
        [DataMember]
        public long WaybillId { get; set; }
        public bool Equals(WordPressWaybillToCompany other)
        {
            if (!base.Equals((WordPressEntity) other))
            {
                return false;
            }
            // Both ids must match. The order of these two tests differs from the hash order below,
            // but the result needs every field equal either way.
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
            // Requires an exact type match, so a subclass instance never equals a plain one here.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressWaybillToCompany) obj;
            return Equals(o);
        }
        public static bool operator ==(WordPressWaybillToCompany obj1, WordPressWaybillToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The object casts make these reference null checks rather than calls back into the
            // overloaded operators.
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(WordPressWaybillToCompany obj1, WordPressWaybillToCompany obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(WordPressWaybillToCompany obj1, object obj2)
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
        public static bool operator !=(WordPressWaybillToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, WordPressWaybillToCompany obj2)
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
        public static bool operator !=(object obj1, WordPressWaybillToCompany obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // CompanyId is mixed before WaybillId. With base hash 0, CompanyId 2 and WaybillId 3,
            // the result is 2 * 397 ^ 3 = 793.
            return (base.GetHashCode() * 397 ^ CompanyId.GetHashCode()) * 397 ^ WaybillId.GetHashCode();
        }
    }
}
