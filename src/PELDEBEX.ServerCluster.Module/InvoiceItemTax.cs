/*
 * Links one tax to an invoice line: the Tax object supplies the Rate that InvoiceItem sums, and
 * protected fields hold a name, rate, item id and position. Equality compares only ObjectBase data
 * and the Tax value, ignoring the protected fields, and the hash mixes the same two inputs. The
 * ==/!= overloads check references and nulls before calling Equals.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Property;
    using PELDEBEX.Utils.Common;

    [DataContract]
    [Serializable]
    [Item("InvoiceItemTax")]
    public class InvoiceItemTax : ObjectBase, IEquatable<InvoiceItemTax>
    {
        /// <summary>
        /// No Field attribute, unlike the protected members; InvoiceItem skips entries where this
        /// is null when summing rates.
        /// </summary>
        [DataMember]
        public Tax Tax { get; set; }

        /// <summary>
        /// Name, Rate, InvoiceItemId and OrderIndex take no part in Equals or GetHashCode, so
        /// entries differing only there compare equal.
        /// </summary>
        [DataMember]
        [Field("Name")]
        protected string Name { get; set; }

        [DataMember]
        [Field("Rate")]
        protected decimal Rate { get; set; }

        [DataMember]
        [Field("InvoiceItemId")]
        protected Guid InvoiceItemId { get; set; }

        [DataMember]
        [Field("OrderIndex")]
        protected int OrderIndex { get; set; }

        /// <summary>
        /// Tax is compared with the == available for the Tax type, whose definition decides this
        /// result.
        /// </summary>
        public bool Equals(InvoiceItemTax other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return Tax == other.Tax;
        }

        /// <summary>
        /// Exact runtime type is required, so an InvoiceItemTaxHistory never equals a plain
        /// InvoiceItemTax here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var toCompare = (InvoiceItemTax)obj;
            return this.Equals(toCompare);
        }

        public static bool operator ==(InvoiceItemTax obj1, InvoiceItemTax obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceItemTax obj1, InvoiceItemTax obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceItemTax obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceItemTax obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Calls Equals on the typed operand so the override, not the arbitrary object, decides.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceItemTax obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || (obj2 == null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceItemTax obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds Tax's hash into ObjectBase's with the multiply-by-397-and-XOR step; unchecked lets
        /// overflow wrap.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ Tax.GetObjectHashCode();
                return hashCode;
            }
        }
    }
}
