/*
 * Adds a contact metadata item's Name and DataType to the GUID-based sync header and defines value
 * equality and hashing across them. The typed Equals defers to the base header before comparing
 * both fields. The == and != overloads taking object call Equals(object), which requires an exact
 * type match, and the hash code mixes the same values so equal headers share a hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.MetaData
{
    [Serializable]
    [DataContract]
    public class ContactMetaSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DataType DataType { get; set; }

        /// <summary>
        /// Base header fields must agree first. Name then uses string value comparison, where null
        /// equals null but not an empty string.
        /// </summary>
        public bool Equals(ContactMetaSyncHeader other)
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
            
            // Compares exact runtime types, so a subclass instance is never equal to a
            // ContactMetaSyncHeader, whatever its field values.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ContactMetaSyncHeader other = (ContactMetaSyncHeader)obj;
            return Equals(other);
        }

        public static bool operator ==(ContactMetaSyncHeader obj1, ContactMetaSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Distinct references are unequal when either is null; two nulls returned true at the
            // reference check.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ContactMetaSyncHeader obj1, ContactMetaSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The object overloads keep value semantics when one side is typed as object;
        /// Equals(object) rejects operands of any other type.
        /// </summary>
        public static bool operator ==(ContactMetaSyncHeader obj1, object obj2)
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

        public static bool operator !=(ContactMetaSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ContactMetaSyncHeader obj2)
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

        public static bool operator !=(object obj1, ContactMetaSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Uses the multiply-by-397-then-XOR pattern over the base hash, Name and DataType. For
        /// example, base 1 and Name 2 yield 399 before DataType is added.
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
