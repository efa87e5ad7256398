/*
 * Holds a tax entry mapped to WordPress admin labels (Name, Rate, IsDefault and OrderIndex) on top
 * of WordPressEntity. Value equality covers the base entity plus these four properties.
 * Equals(object) filters by exact runtime type first, and every == and != overload reduces to
 * identity, null checks and Equals. GetHashCode folds the same four fields into the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable, DataContract]
    public class WordPressTax : WordPressEntity, IEquatable<WordPressTax>
    {
        [WordPressMappingAttribute(AdminLabel = "Name"), DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Rates are compared by decimal value, so 7.5m equals 7.50m.
        /// </summary>
        [WordPressMappingAttribute(AdminLabel = "Rate"), DataMember]
        public decimal Rate { get; set; }

        [WordPressMappingAttribute(AdminLabel = "IsDefault"), DataMember]
        public bool IsDefault { get; set; }

        [WordPressMappingAttribute(AdminLabel = "OrderIndex"), DataMember]
        public int OrderIndex { get; set; }

        public bool Equals(WordPressTax other)
        {
            if (!base.Equals(other))
                return false;

            // With a WordPressTax argument, this binds to the typed == operator, which only tests
            // references and nulls here, so it cannot recurse back into Equals.
            if (other == null)
                return false;

            return (Name == other.Name && Rate == other.Rate && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj is null)
                return false;

            // Requiring the exact runtime type stops a derived type from equalling a plain
            // WordPressTax.
            if (obj.GetType() != GetType())
                return false;

            var o = (WordPressTax)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressTax obj1, WordPressTax obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTax obj1, WordPressTax obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTax obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTax obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTax obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            // The operands are swapped so that the WordPressTax operand runs Equals(object) and
            // its type check.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTax obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The first step merges the base hash with Name: hashes of 1 and 2 give (1 * 397)
                // ^ 2 = 399. Rate, IsDefault and OrderIndex follow in the same way, and unchecked
                // lets overflow wrap.
                var result = (base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name);
                result = (result * 397) ^ Rate.GetHashCode();
                result = (result * 397) ^ IsDefault.GetHashCode();
                result = (result * 397) ^ OrderIndex.GetHashCode();
                return result;
            }
        }

    }
}
