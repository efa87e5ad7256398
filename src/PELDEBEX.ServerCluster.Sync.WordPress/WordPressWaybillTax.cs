/*
 * Describes a named tax rate as a standalone serializable contract, not a WordPressEntity, so its
 * equality covers only Name and Rate. Equals(WordPressWaybillTax) holds the comparison.
 * Equals(object) adds an exact type check, and the == and != overloads handle nulls with
 * ReferenceEquals before routing there.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressWaybillTax
    {
        [WordPressMapping(AdminLabel = "name")]
        [DataMember]
        public string Name { get; set; }
        
        /// <summary>
        /// Rate maps under the label "percentage", not under its property name.
        /// </summary>
        [WordPressMapping(AdminLabel = "percentage")]
        [DataMember]
        public decimal Rate { get; set; }

        #region Equality Members

        public bool Equals(WordPressWaybillTax other)
        {
            if (ReferenceEquals(other, this))
                return true;
            // other == null resolves to this class's own operator, which returns from its
            // ReferenceEquals checks without calling Equals.
            if (other == null)
                return false;

            // Decimal equality is numeric, so 7.5m and 7.50m match; their hash codes agree too,
            // which keeps GetHashCode consistent with this test.
            return Name == other.Name && Rate == other.Rate;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            if (obj.GetType() != GetType())
                return false;

            WordPressWaybillTax o = (WordPressWaybillTax) obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressWaybillTax obj1, WordPressWaybillTax obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillTax obj1, WordPressWaybillTax obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressWaybillTax obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillTax obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With the object on the left, Equals still runs on the WordPressWaybillTax side once both
        /// null checks pass.
        /// </summary>
        public static bool operator ==(object obj1, WordPressWaybillTax obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressWaybillTax obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked, so the multiplication by 397 wraps on overflow instead of throwing.
                return Name.GetObjectHashCode() * 397 ^ Rate.GetHashCode();
            }
        }

        #endregion
    }
}
