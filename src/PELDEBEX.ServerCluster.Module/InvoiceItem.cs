/*
 * Models one invoice line as a serializable data-contract object whose stored fields hold name,
 * description, price, quantity, image and an invoice id, with a list of InvoiceItemTax entries
 * supplying percentage rates. SubTotal, Tax and Total are recomputed from those fields on every
 * read. Equality runs ObjectBase's comparison first and then the item's public fields and tax
 * list. GetHashCode mixes the same fields, and the ==/!= overloads send every mix of operands to
 * Equals after null checks.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;

    [DataContract]
    [Serializable]
    [Item("InvoiceItem")]
    public class InvoiceItem : ObjectBase, IEquatable<InvoiceItem>
    {
        [DataMember]
        [Field("Name")]
        public string Name { get; set; }

        [DataMember]
        [Field("Description")]
        public string Description { get; set; }

        [DataMember]
        [Field("UnitPrice")]
        public decimal UnitPrice { get; set; }

        [DataMember]
        [Field("Quantity")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Taxes has no Field attribute, unlike the scalar members.
        /// </summary>
        [DataMember]
        public IList<InvoiceItemTax> Taxes { get; set; }

        [DataMember]
        [Field("ImageId")]
        public Guid ImageId { get; set; }

        /// <summary>
        /// The protected InvoiceId and OrderIndex are left out of Equals and GetHashCode, so items
        /// differing only in these still compare equal.
        /// </summary>
        [DataMember]
        [Field("InvoiceId")]
        protected Guid InvoiceId { get; set; }

        [DataMember]
        [Field("OrderIndex")]
        protected int OrderIndex { get; set; }

        #region Dependency Properties

        #region Total
        /// <summary>
        /// Sums the Rate of each entry whose Tax is set, treats the sum as a percentage and scales
        /// the subtotal by one plus it. For example, UnitPrice 10, Quantity 3 and rates 20 and 5
        /// give 30 × (1 + 25/100) = 37.5. With no taxes the sum is 0 and Total equals SubTotal.
        /// </summary>
        [DataMember]
        public decimal Total =>
            (UnitPrice * Quantity) * (1 + ((Taxes.Where(invoiceItemTax => invoiceItemTax.Tax != null).Sum(invoiceItemTax => invoiceItemTax.Tax.Rate)) / 100));
        #endregion

        #region SubTotal
        [DataMember]
        public decimal SubTotal =>
             UnitPrice * Quantity;
        #endregion

        #region Tax
        /// <summary>
        /// Only the tax share, which also skips entries with no Tax. With the numbers above it is
        /// 30 × 0.25 = 7.5, which added to SubTotal gives Total's 37.5.
        /// </summary>
        [DataMember]
        public decimal Tax =>
              (SubTotal * ((Taxes.Where(invoiceItemTax => invoiceItemTax.Tax != null).Sum(invoiceItemTax => invoiceItemTax.Tax.Rate)) / 100));
        #endregion
        #endregion

        /// <summary>
        /// Base data must match before any field is read; taxes are compared as lists through
        /// EquatableUtils.IsListEqual, and the computed totals are not compared.
        /// </summary>
        public bool Equals(InvoiceItem other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return Name == other.Name
                && Description == other.Description
                && UnitPrice == other.UnitPrice
                && Quantity == other.Quantity
                && EquatableUtils.IsListEqual(Taxes, other.Taxes)
                && ImageId == other.ImageId;
        }

        /// <summary>
        /// Requires the exact runtime type, so an InvoiceItem never equals an InvoiceItemHistory
        /// here even when shared fields match.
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

            var toCompare = (InvoiceItem)obj;
            return this.Equals(toCompare);
        }

        public static bool operator ==(InvoiceItem obj1, InvoiceItem obj2)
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

        public static bool operator !=(InvoiceItem obj1, InvoiceItem obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An operand typed object still gets value comparison, because the call binds to
        /// Equals(object) and its exact-type check.
        /// </summary>
        public static bool operator ==(InvoiceItem obj1, object obj2)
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

        public static bool operator !=(InvoiceItem obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Calls Equals on the InvoiceItem operand so its override, not the arbitrary object,
        /// decides.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceItem obj2)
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

        public static bool operator !=(object obj1, InvoiceItem obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds each field Equals compares into ObjectBase's hash by multiplying by 397 and
        /// XOR-ing; unchecked lets overflow wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ Name.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ Description.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ UnitPrice.GetHashCode();
                hashCode = (hashCode * 397) ^ Quantity.GetHashCode();
                hashCode = (hashCode * 397) ^ Taxes.GetListHashCode();
                hashCode = (hashCode * 397) ^ ImageId.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Starting Taxes empty means a new item has Tax 0 and Total equal to SubTotal.
        /// </summary>
        public InvoiceItem()
        {
            this.Taxes = new List<InvoiceItemTax>();
        }
    }
}
