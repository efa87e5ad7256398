/*
 * Extends the GUID-based sync header with a company metadata item's Name and DataType, and gives
 * it value equality and hashing over them. Equals(CompanyMetaSyncHeader) checks the base header
 * first and then the two fields. The overloads that mix in object route through Equals(object), so
 * its exact-type check applies. GetHashCode folds in the same fields, so equal headers hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.MetaData
{
    [Serializable]
    [DataContract]
    public class CompanyMetaSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DataType DataType { get; set; }

        /// <summary>
        /// A failing base comparison short-circuits. Name is compared as a string by value, so two
        /// null names match but null and empty do not.
        /// </summary>
        public bool Equals(CompanyMetaSyncHeader other)
        {
            bool baseComparison = base.Equals(other);
            if (!baseComparison)
            {
                return false;
            }
            
            return Name == other.Name &&
                   DataType == other.DataType;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            
            // Requires the exact runtime type, so a derived header never equals a plain
            // CompanyMetaSyncHeader, even when every field is the same.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            CompanyMetaSyncHeader other = (CompanyMetaSyncHeader)obj;
            return Equals(other);
        }

        public static bool operator ==(CompanyMetaSyncHeader obj1, CompanyMetaSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Reached only for distinct references: one null operand is unequal, while two nulls
            // were already equal above.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyMetaSyncHeader obj1, CompanyMetaSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Comparing against an object-typed operand uses value equality rather than reference
        /// equality, and Equals(object) then rejects any other type.
        /// </summary>
        public static bool operator ==(CompanyMetaSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyMetaSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, CompanyMetaSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CompanyMetaSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Multiplies by 397 and XORs in each field. For example, base hash 1 and Name hash 2 give
        /// 1*397 ^ 2 = 399 before DataType is folded in.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
            hashCode = (hashCode * 397) ^ DataType.GetHashCode();
            return hashCode;
        }
    }
}
