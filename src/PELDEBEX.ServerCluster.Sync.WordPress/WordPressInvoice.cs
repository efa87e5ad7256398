/*
 * Holds one invoice as a serializable data contract, with header, party, money, address, tax,
 * line-item and payment data, and gives it value equality. Most properties carry a
 * WordPressMapping admin label, and those for dates and currency amounts also declare a data type.
 * The typed Equals first defers to the WordPressEntity base comparison and then compares the
 * invoice's own properties, sending the Taxes and Items lists through EquatableUtils.IsListEqual.
 * Equals(object) and the three pairs of == and != operators end in that typed Equals whenever both
 * sides are non-null and distinct. GetHashCode folds the same properties, in the same order, into
 * the base hash.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using Object = System.Object;
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, and every property below
    /// carries that mark.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressInvoice:WordPressEntity
    {
        /// <summary>
        /// Type has no WordPressMapping label but still takes part in equality, compared with enum
        /// ==, and in the hash.
        /// </summary>
        [DataMember]
        public WordPressInvoiceType Type { get; set; }
        /// <summary>
        /// Each mapped property uses its own property name as its AdminLabel. Type, Prefix,
        /// MiddleName, Taxes, Shipping, PreviousBalance, Website, the two delivery times and
        /// Payments carry no mapping attribute.
        /// </summary>
        [WordPressMapping(AdminLabel = "InvoiceNumber")]
        [DataMember]
        public String InvoiceNumber { get; set; }
        [WordPressMapping(AdminLabel = "PurchaseOrderNumber")]
        [DataMember]
        public String PurchaseOrderNumber { get; set; }
        [DataMember]
        public String Prefix { get; set; }
        [WordPressMapping(AdminLabel = "FirstName")]
        [DataMember]
        public String FirstName { get; set; }
        [DataMember]
        public String MiddleName { get; set; }
        [WordPressMapping(AdminLabel = "LastName")]
        [DataMember]
        public String LastName { get; set; }
        [WordPressMapping(AdminLabel = "CompanyName")]
        [DataMember]
        public String CompanyName { get; set; }
        /// <summary>
        /// Date and DueDate are non-nullable, so an unset value is DateTime.MinValue rather than
        /// null. DateTime == compares ticks only, so two values differing only in Kind count as
        /// equal.
        /// </summary>
        [WordPressMapping(AdminLabel = "Date", DataType = WordPressDataType.Date)]
        [DataMember]
        public DateTime Date { get; set; }
        [WordPressMapping(AdminLabel = "DueDate", DataType = WordPressDataType.Date)]
        [DataMember]
        public DateTime DueDate { get; set; }
        [WordPressMapping(AdminLabel = "Term")]
        [DataMember]
        public String Term { get; set; }
        /// <summary>
        /// Taxes is not compared with ==; equality goes through EquatableUtils.IsListEqual and
        /// hashing through EquatableUtils.GetObjectHashCode.
        /// </summary>
        [DataMember]
        public IList<WordPressInvoiceTax> Taxes { get; set; }
        [WordPressMapping(AdminLabel = "SubTotal", DataType = WordPressDataType.Currency)]
        [DataMember]
        public Decimal SubTotal { get; set; }
        [WordPressMapping(AdminLabel = "TaxAmount", DataType = WordPressDataType.Currency)]
        [DataMember]
        public Decimal TaxAmount { get; set; }
        /// <summary>
        /// TaxRate and DiscountRate are labelled but declare no DataType, unlike the currency
        /// amounts around them.
        /// </summary>
        [WordPressMapping(AdminLabel = "TaxRate")]
        [DataMember]
        public Decimal TaxRate { get; set; }
        /// <summary>
        /// Decimal == compares numeric value, so 5.0m and 5.00m count as equal here even though
        /// their scales differ.
        /// </summary>
        [DataMember]
        public Decimal Shipping { get; set; }
        [WordPressMapping(AdminLabel = "Total", DataType = WordPressDataType.Currency)]
        [DataMember]
        public Decimal Total { get; set; }
        [WordPressMapping(AdminLabel = "Balance", DataType = WordPressDataType.Currency)]
        [DataMember]
        public Decimal Balance { get; set; }
        [DataMember]
        public Decimal PreviousBalance { get; set; }
        [WordPressMapping(AdminLabel = "EmailAddress")]
        [DataMember]
        public String EmailAddress { get; set; }
        [DataMember]
        public String Website { get; set; }
        /// <summary>
        /// The delivery times are nullable. Lifted == treats two nulls as equal and a null against
        /// a value as unequal.
        /// </summary>
        [DataMember]
        public DateTime? DeliveryStartTime { get; set; }
        [DataMember]
        public DateTime? DeliveryEndTime { get; set; }
        [WordPressMapping(AdminLabel = "InvoiceStatus")]
        [DataMember]
        public String InvoiceStatus { get; set; }
        [WordPressMapping(AdminLabel = "Currency")]
        [DataMember]
        public String Currency { get; set; }
        [WordPressMapping(AdminLabel = "DiscountRate")]
        [DataMember]
        public Decimal DiscountRate { get; set; }
        [WordPressMapping(AdminLabel = "Comment")]
        [DataMember]
        public String Comment { get; set; }
        /// <summary>
        /// Items is compared through EquatableUtils.IsListEqual, as Taxes is.
        /// </summary>
        [WordPressMapping(AdminLabel = "Items")]
        [DataMember]
        public IList<WordPressInvoiceItem> Items { get; set; }
        /// <summary>
        /// Payments is serialized but appears in neither Equals nor GetHashCode, so two invoices
        /// that differ only in their payments compare equal.
        /// </summary>
        [DataMember]
        public IList<WordPressInvoicePayment> Payments { get; set; }
        /// <summary>
        /// Each address field is compared with string ==, which is ordinal and case-sensitive, so
        /// "Main St" and "main st" differ.
        /// </summary>
        [WordPressMapping(AdminLabel = "BillingAddressStreet1")]
        [DataMember]
        public String BillingAddressStreet1 { get; set; }
        [WordPressMapping(AdminLabel = "BillingAddressStreet2")]
        [DataMember]
        public String BillingAddressStreet2 { get; set; }
        [WordPressMapping(AdminLabel = "BillingAddressStreet3")]
        [DataMember]
        public String BillingAddressStreet3 { get; set; }
        [WordPressMapping(AdminLabel = "BillingAddressStreet4")]
        [DataMember]
        public String BillingAddressStreet4 { get; set; }
        [WordPressMapping(AdminLabel = "BillingAddressCity")]
        [DataMember]
        public String BillingAddressCity { get; set; }
        [WordPressMapping(AdminLabel = "BillingAddressRegion")]
        [DataMember]
        public String BillingAddressRegion{ get; set; }
        [WordPressMapping(AdminLabel = "BillingAddressZip")]
        [DataMember]
        public String BillingAddressZip { get; set; }
        [WordPressMapping(AdminLabel = "BillingAddressCountry")]
        [DataMember]
        public String BillingAddressCountry{ get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressStreet1")]
        [DataMember]
        public String ShippingAddressStreet1 { get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressStreet2")]
        [DataMember]
        public String ShippingAddressStreet2 { get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressStreet3")]
        [DataMember]
        public String ShippingAddressStreet3 { get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressStreet4")]
        [DataMember]
        public String ShippingAddressStreet4 { get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressCity")]
        [DataMember]
        public String ShippingAddressCity { get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressRegion")]
        [DataMember]
        public String ShippingAddressRegion{ get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressZip")]
        [DataMember]
        public String ShippingAddressZip { get; set; }
        [WordPressMapping(AdminLabel = "ShippingAddressCountry")]
        [DataMember]
        public String ShippingAddressCountry { get; set; }

        /// <summary>
        /// Runs the base WordPressEntity comparison first and returns false at once if it fails. It
        /// then joins every property comparison with &amp;&amp;, so evaluation stops at the first
        /// mismatch. A property added to GetHashCode must also be compared here, or two invoices
        /// that count as equal could hash differently.
        /// </summary>
        public bool Equals(WordPressInvoice other)
        {
            if (!base.Equals((WordPressEntity)other))
            {
                return false;
            }
            // Comparison order follows declaration order and matches the order used in
            // GetHashCode.
            return this.Type == other.Type &&
                    this.InvoiceNumber == other.InvoiceNumber &&
                    this.PurchaseOrderNumber == other.PurchaseOrderNumber &&
                    this.Prefix == other.Prefix &&
                    this.FirstName == other.FirstName &&
                    this.MiddleName == other.MiddleName &&
                    this.LastName == other.LastName &&
                    this.CompanyName == other.CompanyName &&
                    this.Date == other.Date &&
                    this.DueDate == other.DueDate &&
                    this.Term == other.Term &&
                    EquatableUtils.IsListEqual(this.Taxes, other.Taxes) &&
                    this.SubTotal == other.SubTotal &&
                    this.TaxAmount == other.TaxAmount &&
                    this.TaxRate == other.TaxRate &&
                    this.Shipping == other.Shipping &&
                    this.Total == other.Total &&
                    this.Balance == other.Balance &&
                    this.PreviousBalance == other.PreviousBalance &&
                    this.EmailAddress == other.EmailAddress &&
                    this.Website == other.Website &&
                    this.DeliveryStartTime == other.DeliveryStartTime &&
                    this.DeliveryEndTime == other.DeliveryEndTime &&
                    this.InvoiceStatus == other.InvoiceStatus &&
                    this.Currency == other.Currency &&
                    this.DiscountRate == other.DiscountRate &&
                    this.Comment == other.Comment &&
                    EquatableUtils.IsListEqual(this.Items, other.Items) &&
                    this.BillingAddressStreet1 == other.BillingAddressStreet1 &&
                    this.BillingAddressStreet2 == other.BillingAddressStreet2 &&
                    this.BillingAddressStreet3 == other.BillingAddressStreet3 &&
                    this.BillingAddressStreet4 == other.BillingAddressStreet4 &&
                    this.BillingAddressCity == other.BillingAddressCity &&
                    this.BillingAddressRegion == other.BillingAddressRegion &&
                    this.BillingAddressZip == other.BillingAddressZip &&
                    this.BillingAddressCountry == other.BillingAddressCountry &&
                    this.ShippingAddressStreet1 == other.ShippingAddressStreet1 &&
                    this.ShippingAddressStreet2 == other.ShippingAddressStreet2 &&
                    this.ShippingAddressStreet3 == other.ShippingAddressStreet3 &&
                    this.ShippingAddressStreet4 == other.ShippingAddressStreet4 &&
                    this.ShippingAddressCity == other.ShippingAddressCity &&
                    this.ShippingAddressRegion == other.ShippingAddressRegion &&
                    this.ShippingAddressZip == other.ShippingAddressZip &&
                    this.ShippingAddressCountry == other.ShippingAddressCountry;
        }
        
        /// <summary>
        /// Because of the exact GetType match, an instance of a class derived from WordPressInvoice
        /// never equals a plain WordPressInvoice through this override, even when every property
        /// matches.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // If both references point to the same instance, the result is true without comparing
            // any fields.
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

            // This cast cannot throw once the type check has passed. The call binds to the typed
            // overload because other is statically a WordPressInvoice.
            var other = (WordPressInvoice)obj;

            return this.Equals(other);
        }

        /// <summary>
        /// ReferenceEquals makes both null == null and same-instance comparisons return true. The
        /// (object) casts in the null test give both operands a non-invoice type, so the comparison
        /// is by reference and does not re-enter this operator.
        /// </summary>
        public static bool operator ==(WordPressInvoice obj1, WordPressInvoice obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Negates the typed == above, so null handling matches it exactly.
        /// </summary>
        public static bool operator !=(WordPressInvoice obj1, WordPressInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This overload lets an invoice be compared with an Object-typed value. A non-null obj2
        /// goes through Equals(object), so it is equal only if it has the same runtime type as obj1
        /// and matching properties.
        /// </summary>
        public static bool operator ==(WordPressInvoice obj1, Object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            // obj2 is typed Object and null has no type, so no WordPressInvoice operator applies
            // here and this is a plain reference test.
            if ((object)obj1 == null || obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressInvoice obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Both operands of the first test are typed Object, so it compares references. The work is
        /// then handed to obj2.Equals(obj1), with the invoice as the receiver so its override runs.
        /// </summary>
        public static bool operator ==(Object obj1, WordPressInvoice obj2)
        {
            if (obj1 == (object)obj2)
                return true;
            if (obj1 == null || (object)obj2 == null)
                return false;

            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Negates the mixed == above, so a null on either side gives the same answers in reverse.
        /// </summary>
        public static bool operator !=(Object obj1, WordPressInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Seeds the result with the base hash and passes the running value through
        /// EquatableUtils.GetObjectHashCode once per property, leaving out Payments as Equals does.
        /// Every property has a public setter, so changing one after the invoice is put in a
        /// hash-based collection changes this value, and the entry may then not be found.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();

            hashCode = EquatableUtils.GetObjectHashCode(this.Type, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.InvoiceNumber, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PurchaseOrderNumber, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Prefix, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.FirstName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.MiddleName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.LastName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.CompanyName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Date, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DueDate, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Term, hashCode);
            // Taxes and Items are passed as whole lists; how their contents affect the hash
            // depends on EquatableUtils.
            hashCode = EquatableUtils.GetObjectHashCode(this.Taxes, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.SubTotal, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.TaxAmount, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.TaxRate, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Shipping, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Total, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Balance, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PreviousBalance, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.EmailAddress, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Website, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliveryStartTime, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliveryEndTime, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.InvoiceStatus, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Currency, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DiscountRate, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Comment, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Items, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressStreet1, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressStreet2, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressStreet3, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressStreet4, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressCity, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressRegion, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressZip, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.BillingAddressCountry, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressStreet1, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressStreet2, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressStreet3, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressStreet4, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressCity, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressRegion, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressZip, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ShippingAddressCountry, hashCode);
            return hashCode;
        }
    }
}
