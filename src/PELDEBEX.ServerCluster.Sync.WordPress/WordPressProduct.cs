/*
 * Defines the serializable WordPress product entity, with a Title, a Description and a UnitPrice,
 * each tagged with a WordPressMapping AdminLabel and a DataMember. Equality requires the exact
 * runtime type, then the WordPressEntity base data, then all three fields, and the hash folds in
 * the same fields.
 */
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressProduct : WordPressEntity, IEquatable<WordPressProduct>
    {
        private string _title;
        [WordPressMapping(AdminLabel = "Title")]
        [DataMember]
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        private string _description;
        [WordPressMapping(AdminLabel = "Description")]
        [DataMember]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        private decimal _unitPrice;
        [WordPressMapping(AdminLabel = "UnitPrice")]
        [DataMember]
        public decimal UnitPrice
        {
            get
            {
                return _unitPrice;
            }
            set
            {
                _unitPrice = value;
            }
        }

        /// <summary>
        /// A product matches another only when the base entity data and all three fields match.
        /// </summary>
        public bool Equals(WordPressProduct other)
        {
            // The cast fixes which base Equals overload is chosen: the one whose parameter a
            // WordPressEntity fits.
            if (!base.Equals((WordPressEntity)other))
                return false;

            // UnitPrice is a decimal compared by numeric value, so 9.5m and 9.50m count as equal
            // even though their scales differ; the titles and descriptions compare by ordinal
            // value.
            return (Title == other.Title &&
                    Description == other.Description &&
                    UnitPrice == other.UnitPrice);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Exact-type check: a subclass of WordPressProduct never equals a base product.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressProduct)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressProduct obj1, WordPressProduct obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || ((object)obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressProduct obj1, WordPressProduct obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressProduct obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (((object)obj1 == null) || (obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressProduct obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressProduct obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // Only obj1 needs a null test here; obj2 is already known to be non-null after the
            // cast check, and it performs the comparison.
            if ((obj1 == null) || ((object)obj2 == null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressProduct obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Title);
            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Description);
            // Multiplication binds tighter than ^, so this line folds UnitPrice in the same way as
            // the lines above, without parentheses.
            hash = hash * 397 ^ UnitPrice.GetHashCode();

            return hash;
        }
    }
}
