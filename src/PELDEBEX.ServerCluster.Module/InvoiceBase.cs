/*
 * Holds one invoice's data: number, customer names, dates, money amounts, currency, discount,
 * addresses, line items, payments, sharing list and lists of linked entity views. Public
 * properties marked DataMember form the serialized shape. Properties carrying a Field attribute,
 * including the protected flat ones for ids, discount parts and address parts, form a second,
 * flattened view of the same invoice. The constructor fills every list with an empty list, so the
 * aggregate getters can enumerate them at once. Equality and hashing walk one fixed set of
 * properties after the inherited check, and the operator overloads all route into Equals.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Entity;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The JsonConverter attribute makes Newtonsoft.Json use InvoiceBaseJsonConverter for this type
    /// in place of its default reflection-based handling, so JSON shape is decided there.
    /// DataContract and Serializable serve the other serializers.
    /// </summary>
    [Serializable]
    [DataContract]
    [Newtonsoft.Json.JsonConverter(typeof(InvoiceBaseJsonConverter))]
    public class InvoiceBase : EntityBase, IEquatable<InvoiceBase>, IIndex, ISharedToUsers
    {
        /// <summary>
        /// Backing fields for the public properties. Some setters route through the inherited
        /// SetValue and others assign the field directly. Keep each property on the path it already
        /// uses when editing.
        /// </summary>
        private Currency m_displayCurrency;
        private String m_invoiceNumber;
        private InvoiceTerm m_term;
        private DateTime m_date;
        private DateTime m_dueDate;
        private String m_prefix;
        private String m_firstName;
        private String m_middleName;
        private String m_lastName;
        private String m_companyName;
        private String m_comment;
        private String m_memo;
        private InvoiceDiscount m_discount;
        private String m_purchaseOrderNumber;
        private IList<InvoiceTax> m_taxes;
        private decimal m_subTotal;
        private decimal m_tax;
        private decimal m_shipping;
        private decimal m_total;
        private decimal m_balance;
        private decimal m_previousBalance;
        private String m_emailAddress;
        private String m_website;
        /// <summary>
        /// Nullable, so "no delivery window" is stored as null rather than DateTime.MinValue.
        /// Nothing here checks that the end comes after the start.
        /// </summary>
        private DateTime? m_deliveryStartTime;
        private DateTime? m_deliveryEndTime;
        private Guid m_contactId;
        private Guid m_companyId;
        private IList<Guid> m_sharedToUsers;
        private IndexStatus m_indexStatus;
        private InvoiceStatus m_status;
        private Currency m_currency;
        private decimal m_exchange_rate;
        private IList<InvoiceItem> m_items;
        private IList<InvoicePayment> m_payments;
        private PostAddress m_billingAddress;
        private PostAddress m_shippingAddress;
        private Guid m_opportunityId;

        /// <summary>
        /// Linked entity views. None of these lists take part in Equals or GetHashCode.
        /// </summary>
        private IList<EntityView> m_contacts;
        private IList<EntityView> m_companies;
        private IList<EntityView> m_calendars;
        private IList<EntityView> m_documents;
        private IList<EntityView> m_emails;
        private IList<EntityView> m_notes;
        private IList<EntityView> m_opportunities;
        private IList<EntityView> m_tasks;
        private IList<EntityView> m_phones;

        /// <summary>
        /// Flat counterparts of object-valued properties: ids for Status, Currency, DisplayCurrency
        /// and Term, strings for Discount, and parts for the two PostAddress values. This class
        /// never copies values between the two forms.
        /// </summary>
        private Guid m_statusId;
        private Guid m_currencyId;
        private Guid m_displayCurrencyId;
        private Guid m_termId;
        private String m_discountName;
        private String m_discountType;
        private String m_discountValue;
        private String m_billingStreet1;
        private String m_billingStreet2;
        private String m_billingStreet3;
        private String m_billingStreet4;
        private String m_billingCity;
        private String m_billingRegion;
        private String m_billingCountry;
        private String m_billingZip;
        private String m_shippingStreet1;
        private String m_shippingStreet2;
        private String m_shippingStreet3;
        private String m_shippingStreet4;
        private String m_shippingCity;
        private String m_shippingRegion;
        private String m_shippingCountry;
        private String m_shippingZip;

        /// <summary>
        /// Only the list properties are initialized. Currency, DisplayCurrency, Term, Discount,
        /// Status's object-typed peers and both addresses start as null or default, and the Guids
        /// start as Guid.Empty.
        /// </summary>
        public InvoiceBase()
        {
            Taxes = new List<InvoiceTax>();
            SharedToUsers = new List<Guid>();
            Items = new List<InvoiceItem>();
            Payments = new List<InvoicePayment>();
            Contacts = new List<EntityView>();
            Companies = new List<EntityView>();
            Calendars = new List<EntityView>();
            Documents = new List<EntityView>();
            Emails = new List<EntityView>();
            Notes = new List<EntityView>();
            Opportunities = new List<EntityView>();
            Tasks = new List<EntityView>();
            Phones = new List<EntityView>();
        }

        /// <summary>
        /// Read-only and virtual. The base class always reports InvoiceType.None; a derived class
        /// can override it to name its own kind. It is not part of equality or hashing.
        /// </summary>
        [DataMember]
        public virtual InvoiceType Type
        {
            get { return InvoiceType.None; }
        }


        [Field("InvoiceNumber")]
        [DataMember]
        public String InvoiceNumber
        {
            get { return m_invoiceNumber; }
            set { SetValue(ref m_invoiceNumber, value); }
        }

        /// <summary>
        /// Assigns the field directly, unlike InvoiceNumber, so it does not pass through SetValue.
        /// </summary>
        [Field("PurchaseOrderNumber")]
        [DataMember]
        public String PurchaseOrderNumber
        {
            get { return m_purchaseOrderNumber; }
            set { m_purchaseOrderNumber = value; }
        }

        [DataMember]
        [Field("Prefix")]
        public String Prefix
        {
            get { return m_prefix; }
            set { SetValue(ref m_prefix, value); }
        }

        [DataMember]
        [Field("FirstName")]
        public String FirstName
        {
            get { return m_firstName; }
            set { SetValue(ref m_firstName, value); }
        }

        [Field("MiddleName")]
        [DataMember]
        public String MiddleName
        {
            get { return m_middleName; }
            set { SetValue(ref m_middleName, value); }
        }

        [DataMember]
        [Field("LastName")]
        public String LastName
        {
            get { return m_lastName; }
            set { SetValue(ref m_lastName, value); }
        }

        [DataMember]
        [Field("CompanyName")]
        public String CompanyName
        {
            get { return m_companyName; }
            set { SetValue(ref m_companyName, value); }
        }

        [Field("Date")]
        [DataMember]
        public DateTime Date
        {
            get { return m_date; }
            set { SetValue(ref m_date, value); }
        }

        [DataMember]
        [Field("DueDate")]
        public DateTime DueDate
        {
            get { return m_dueDate; }
            set { SetValue(ref m_dueDate, value); }
        }

        /// <summary>
        /// Carries no Field attribute; its flat form is the protected TermId.
        /// </summary>
        [DataMember]
        public InvoiceTerm Term
        {
            get { return m_term; }
            set { SetValue(ref m_term, value); }
        }

        /// <summary>
        /// The setter accepts any list, including null, and replaces the one made by the
        /// constructor.
        /// </summary>
        [DataMember]
        public IList<InvoiceTax> Taxes
        {
            get { return m_taxes; }
            set { m_taxes = value; }
        }

        /// <summary>
        /// The amounts are plain stored values. Nothing in this class derives Total from SubTotal,
        /// Tax and Shipping, or Balance from Payments; callers must keep them consistent.
        /// </summary>
        [Field("SubTotal")]
        [DataMember]
        public decimal SubTotal
        {
            get { return m_subTotal; }
            set { m_subTotal = value; }
        }

        [DataMember]
        [Field("Tax")]
        public decimal Tax
        {
            get { return m_tax; }
            set { m_tax = value; }
        }

        [DataMember]
        [Field("Shipping")]
        public decimal Shipping
        {
            get { return m_shipping; }
            set { m_shipping = value; }
        }

        [DataMember]
        [Field("Total")]
        public decimal Total
        {
            get { return m_total; }
            set { m_total = value; }
        }

        [Field("Balance")]
        [DataMember]
        public decimal Balance
        {
            get { return m_balance; }
            set { m_balance = value; }
        }

        [Field("PreviousBalance")]
        [DataMember]
        public decimal PreviousBalance
        {
            get { return m_previousBalance; }
            set { m_previousBalance = value; }
        }

        [Field("EmailAddress")]
        [DataMember]
        public String EmailAddress
        {
            get { return m_emailAddress; }
            set { m_emailAddress = value; }
        }

        [DataMember]
        [Field("Website")]
        public String Website
        {
            get { return m_website; }
            set { m_website = value; }
        }

        [Field("DeliveryStartTime")]
        [DataMember]
        public DateTime? DeliveryStartTime
        {
            get { return m_deliveryStartTime; }
            set { m_deliveryStartTime = value; }
        }

        [DataMember]
        [Field("DeliveryEndTime")]
        public DateTime? DeliveryEndTime
        {
            get { return m_deliveryEndTime; }
            set { m_deliveryEndTime = value; }
        }
        /// <summary>
        /// No Field attribute; an unset id stays Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid ContactId
        {
            get { return m_contactId; }
            set { m_contactId = value; }
        }

        [DataMember]
        public Guid CompanyId
        {
            get { return m_companyId; }
            set { m_companyId = value; }
        }

        /// <summary>
        /// Part of ISharedToUsers. It is compared as a list in Equals, so order and contents both
        /// matter to whatever rule EquatableUtils.IsListEqual applies.
        /// </summary>
        [DataMember]
        public IList<Guid> SharedToUsers
        {
            get { return m_sharedToUsers; }
            set { m_sharedToUsers = value; }
        }

        /// <summary>
        /// Part of IIndex.
        /// </summary>
        [DataMember]
        public IndexStatus IndexStatus
        {
            get { return m_indexStatus; }
            set { m_indexStatus = value; }
        }

        [DataMember]
        public InvoiceStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [DataMember]
        public Currency Currency
        {
            get { return m_currency; }
            set { m_currency = value; }
        }

        /// <summary>
        /// Display currency is held apart from Currency. This class does no conversion between
        /// them, and ExchangeRate is only stored.
        /// </summary>
        [DataMember]
        public Currency DisplayCurrency
        {
            get { return m_displayCurrency; }
            set { SetValue(ref m_displayCurrency, value); }
        }

        /// <summary>
        /// Defaults to 0m until set; nothing here checks it or applies it to the amounts.
        /// </summary>
        [DataMember]
        [Field("ExchangeRate")]
        public Decimal ExchangeRate
        {
            get { return m_exchange_rate; }
            set { m_exchange_rate = value; }
        }

        /// <summary>
        /// Object form of the discount; DiscountName, DiscountType and DiscountValue hold a string
        /// form that this class does not fill from it.
        /// </summary>
        [DataMember]
        public InvoiceDiscount Discount
        {
            get { return m_discount; }
            set { SetValue(ref m_discount, value); }
        }

        [DataMember]
        [Field("Comment")]
        public String Comment
        {
            get { return m_comment; }
            set { SetValue(ref m_comment, value); }
        }

        [DataMember]
        [Field("Memo")]
        public String Memo
        {
            get { return m_memo; }
            set { SetValue(ref m_memo, value); }
        }

        [DataMember]
        public IList<InvoiceItem> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        [DataMember]
        public IList<InvoicePayment> Payments
        {
            get { return m_payments; }
            set { m_payments = value; }
        }

        [DataMember]
        public PostAddress BillingAddress
        {
            get { return m_billingAddress; }
            set { m_billingAddress = value; }
        }

        [DataMember]
        public PostAddress ShippingAddress
        {
            get { return m_shippingAddress; }
            set { m_shippingAddress = value; }
        }

        [DataMember]
        public Guid OpportunityId
        {
            get { return m_opportunityId; }
            set { m_opportunityId = value; }
        }

        [DataMember]
        public IList<EntityView> Contacts
        {
            get { return m_contacts; }
            set { m_contacts = value; }
        }

        [DataMember]
        public IList<EntityView> Companies
        {
            get { return m_companies; }
            set { m_companies = value; }
        }

        /// <summary>
        /// Lazy iterator with no DataMember attribute. It yields all Contacts, then all Companies,
        /// reading the lists only when enumerated. If either property was set to null, the foreach
        /// throws at enumeration time, not at the call.
        /// </summary>
        public IEnumerable<EntityView> RelatedEntities
        {
            get
            {
                foreach (var item in Contacts) { yield return item; }
                foreach (var item in Companies) { yield return item; }
            }
        }

        [DataMember]
        public IList<EntityView> Calendars
        {
            get { return m_calendars; }
            set { m_calendars = value; }
        }

        [DataMember]
        public IList<EntityView> Documents
        {
            get { return m_documents; }
            set { m_documents = value; }
        }

        [DataMember]
        public IList<EntityView> Emails
        {
            get { return m_emails; }
            set { m_emails = value; }
        }

        [DataMember]
        public IList<EntityView> Notes
        {
            get { return m_notes; }
            set { m_notes = value; }
        }

        [DataMember]
        public IList<EntityView> Opportunities
        {
            get { return m_opportunities; }
            set { m_opportunities = value; }
        }

        [DataMember]
        public IList<EntityView> Tasks
        {
            get { return m_tasks; }
            set { m_tasks = value; }
        }

        [DataMember]
        public IList<EntityView> Phones
        {
            get { return m_phones; }
            set { m_phones = value; }
        }

        /// <summary>
        /// Builds a new list on every get, in a fixed order: calendars, documents, emails, notes,
        /// opportunities, tasks, phones. For example, 2 notes and 1 task give 3 entries, the notes
        /// first. Adding to or removing from the result leaves the invoice unchanged. Contacts and
        /// Companies are not included; RelatedEntities covers those.
        /// </summary>
        public IList<EntityView> RelatedItems
        {
            get
            {
                List<EntityView> cleInvoice = new List<EntityView>();
                cleInvoice.AddRange(Calendars);
                cleInvoice.AddRange(Documents);
                cleInvoice.AddRange(Emails);
                cleInvoice.AddRange(Notes);
                cleInvoice.AddRange(Opportunities);
                cleInvoice.AddRange(Tasks);
                cleInvoice.AddRange(Phones);

                return cleInvoice;
            }
        }

        /// <summary>
        /// Protected flat properties exist for the Field mapping only. None take part in Equals or
        /// GetHashCode, so two invoices differing only here still compare equal.
        /// </summary>
        [Field("StatusId")]
        protected Guid StatusId
        {
            get { return m_statusId; }
            set { m_statusId = value; }
        }

        [Field("CurrencyId")]
        protected Guid CurrencyId
        {
            get { return m_currencyId; }
            set { m_currencyId = value; }
        }

        [Field("DisplayCurrencyId")]
        protected Guid DisplayCurrencyId
        {
            get { return m_displayCurrencyId; }
            set { m_displayCurrencyId = value; }
        }

        [Field("TermId")]
        protected Guid TermId
        {
            get { return m_termId; }
            set { m_termId = value; }
        }

        [Field("DiscountName")]
        protected String DiscountName
        {
            get { return m_discountName; }
            set { m_discountName = value; }
        }

        [Field("DiscountType")]
        protected String DiscountType
        {
            get { return m_discountType; }
            set { m_discountType = value; }
        }

        [Field("DiscountValue")]
        protected String DiscountValue
        {
            get { return m_discountValue; }
            set { m_discountValue = value; }
        }

        /// <summary>
        /// Auto-property with no backing field. It is likewise outside equality and hashing.
        /// </summary>
        [Field("Discriminator")]
        protected String Discriminator { get; set; }

        /// <summary>
        /// Billing address parts, held apart from BillingAddress; setting one does not change the
        /// other.
        /// </summary>
        [Field("BillingStreet1")]
        protected String BillingStreet1
        {
            get { return m_billingStreet1; }
            set { m_billingStreet1 = value; }
        }

        [Field("BillingStreet2")]
        protected String BillingStreet2
        {
            get { return m_billingStreet2; }
            set { m_billingStreet2 = value; }
        }

        [Field("BillingStreet3")]
        protected String BillingStreet3
        {
            get { return m_billingStreet3; }
            set { m_billingStreet3 = value; }
        }

        [Field("BillingStreet4")]
        protected String BillingStreet4
        {
            get { return m_billingStreet4; }
            set { m_billingStreet4 = value; }
        }

        [Field("BillingCity")]
        protected String BillingCity
        {
            get { return m_billingCity; }
            set { m_billingCity = value; }
        }

        [Field("BillingRegion")]
        protected String BillingRegion
        {
            get { return m_billingRegion; }
            set { m_billingRegion = value; }
        }

        [Field("BillingCountry")]
        protected String BillingCountry
        {
            get { return m_billingCountry; }
            set { m_billingCountry = value; }
        }

        [Field("BillingZip")]
        protected String BillingZip
        {
            get { return m_billingZip; }
            set { m_billingZip = value; }
        }

        /// <summary>
        /// Shipping address parts, held apart from ShippingAddress in the same way.
        /// </summary>
        [Field("ShippingStreet1")]
        protected String ShippingStreet1
        {
            get { return m_shippingStreet1; }
            set { m_shippingStreet1 = value; }
        }

        [Field("ShippingStreet2")]
        protected String ShippingStreet2
        {
            get { return m_shippingStreet2; }
            set { m_shippingStreet2 = value; }
        }

        [Field("ShippingStreet3")]
        protected String ShippingStreet3
        {
            get { return m_shippingStreet3; }
            set { m_shippingStreet3 = value; }
        }

        [Field("ShippingStreet4")]
        protected String ShippingStreet4
        {
            get { return m_shippingStreet4; }
            set { m_shippingStreet4 = value; }
        }

        [Field("ShippingCity")]
        protected String ShippingCity
        {
            get { return m_shippingCity; }
            set { m_shippingCity = value; }
        }

        [Field("ShippingRegion")]
        protected String ShippingRegion
        {
            get { return m_shippingRegion; }
            set { m_shippingRegion = value; }
        }

        [Field("ShippingCountry")]
        protected String ShippingCountry
        {
            get { return m_shippingCountry; }
            set { m_shippingCountry = value; }
        }

        [Field("ShippingZip")]
        protected String ShippingZip
        {
            get { return m_shippingZip; }
            set { m_shippingZip = value; }
        }

        /// <summary>
        /// Typed equality: the inherited check runs first, then the null test, then every listed
        /// property must match. Not compared: Type, OpportunityId, all EntityView lists, the
        /// protected flat fields and Discriminator.
        /// </summary>
        public Boolean Equals(InvoiceBase other)
        {

            if (!base.Equals(other))
                return false;

            if (other == null)
                return false;

            // Strings compare by ordinal value. DateTime == compares ticks only, so a Utc and a
            // Local value with the same ticks are equal. Decimal == compares value, so 10.0m
            // equals 10.00m. Currency, Discount, Term and the addresses use ==, which for class
            // types is reference identity unless those types overload it. Lists go through
            // EquatableUtils.IsListEqual.
            if (InvoiceNumber == other.InvoiceNumber &&
                PurchaseOrderNumber == other.PurchaseOrderNumber &&
                Prefix == other.Prefix &&
                FirstName == other.FirstName &&
                MiddleName == other.MiddleName &&
                LastName == other.LastName &&
                CompanyName == other.CompanyName &&
                Date == other.Date &&
                DueDate == other.DueDate &&
                Term == other.Term &&
                EquatableUtils.IsListEqual(Taxes, other.Taxes) &&
                SubTotal == other.SubTotal &&
                Tax == other.Tax &&
                Shipping == other.Shipping &&
                Total == other.Total &&
                Balance == other.Balance &&
                PreviousBalance == other.PreviousBalance &&
                EmailAddress == other.EmailAddress &&
                Website == other.Website &&
                DeliveryStartTime == other.DeliveryStartTime &&
                DeliveryEndTime == other.DeliveryEndTime &&
                ContactId == other.ContactId &&
                CompanyId == other.CompanyId &&
                EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers) &&
                IndexStatus == other.IndexStatus &&
                Status == other.Status &&
                Currency == other.Currency &&
                DisplayCurrency == other.DisplayCurrency &&
                ExchangeRate == other.ExchangeRate &&
                Discount == other.Discount &&
                Comment == other.Comment &&
                Memo == other.Memo &&
                EquatableUtils.IsListEqual(Items, other.Items) &&
                EquatableUtils.IsListEqual(Payments, other.Payments) &&
                BillingAddress == other.BillingAddress &&
                ShippingAddress == other.ShippingAddress)
                return true;

            return false;
        }

        /// <summary>
        /// Requires the exact same runtime type, so a derived invoice never equals a plain
        /// InvoiceBase with identical values. That keeps the relation symmetric across the
        /// hierarchy.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Both operands are typed object here, so this is a reference test. With an
            // InvoiceBase operand, the class's own == overloads would be chosen, and those call
            // Equals again.
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            // The cast cannot fail because the runtime types were just checked; the call then
            // binds to the typed overload.
            var rhs = (InvoiceBase)obj;
            return Equals(rhs);
        }

        /// <summary>
        /// Null handling: two nulls are equal and one null is not, so `invoice == null` is true
        /// only for a null reference. A literal null binds to this overload because InvoiceBase is
        /// more specific than object. ReferenceEquals is used so these checks do not re-enter this
        /// operator.
        /// </summary>
        public static bool operator ==(InvoiceBase obj1, InvoiceBase obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Defined as the negation of ==, so two nulls give false here.
        /// </summary>
        public static bool operator !=(InvoiceBase obj1, InvoiceBase obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixed overload: because obj2 is typed object, the call goes through Equals(object), so a
        /// non-InvoiceBase or differently typed right side yields false.
        /// </summary>
        public static bool operator ==(InvoiceBase obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceBase obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the previous overload. It calls Equals on the InvoiceBase side, so the
        /// comparison does not depend on the left operand's own Equals.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceBase obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceBase obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the inherited hash and folds in the same properties Equals(InvoiceBase)
        /// compares, so fields outside equality do not change it either. The hash follows mutable
        /// state. An invoice used as a dictionary key or kept in a HashSet and then edited will no
        /// longer be found under its new hash.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            hash = EquatableUtils.GetObjectHashCode(InvoiceNumber, hash);
            hash = EquatableUtils.GetObjectHashCode(PurchaseOrderNumber, hash);
            hash = EquatableUtils.GetObjectHashCode(Prefix, hash);
            hash = EquatableUtils.GetObjectHashCode(FirstName, hash);
            hash = EquatableUtils.GetObjectHashCode(MiddleName, hash);
            hash = EquatableUtils.GetObjectHashCode(LastName, hash);
            hash = EquatableUtils.GetObjectHashCode(CompanyName, hash);
            hash = EquatableUtils.GetObjectHashCode(Date, hash);
            hash = EquatableUtils.GetObjectHashCode(DueDate, hash);
            hash = EquatableUtils.GetObjectHashCode(Term, hash);
            hash = EquatableUtils.GetObjectHashCode(Taxes, hash);
            hash = EquatableUtils.GetObjectHashCode(SubTotal, hash);
            hash = EquatableUtils.GetObjectHashCode(Tax, hash);
            hash = EquatableUtils.GetObjectHashCode(Shipping, hash);
            hash = EquatableUtils.GetObjectHashCode(Total, hash);
            hash = EquatableUtils.GetObjectHashCode(Balance, hash);
            hash = EquatableUtils.GetObjectHashCode(PreviousBalance, hash);
            hash = EquatableUtils.GetObjectHashCode(EmailAddress, hash);
            hash = EquatableUtils.GetObjectHashCode(Website, hash);
            hash = EquatableUtils.GetObjectHashCode(DeliveryStartTime, hash);
            hash = EquatableUtils.GetObjectHashCode(DeliveryEndTime, hash);
            hash = EquatableUtils.GetObjectHashCode(ContactId, hash);
            hash = EquatableUtils.GetObjectHashCode(CompanyId, hash);
            hash = EquatableUtils.GetObjectHashCode(SharedToUsers, hash);
            hash = EquatableUtils.GetObjectHashCode(IndexStatus, hash);
            hash = EquatableUtils.GetObjectHashCode(Status, hash);
            hash = EquatableUtils.GetObjectHashCode(Currency, hash);
            hash = EquatableUtils.GetObjectHashCode(DisplayCurrency, hash);
            hash = EquatableUtils.GetObjectHashCode(ExchangeRate, hash);
            hash = EquatableUtils.GetObjectHashCode(Discount, hash);
            hash = EquatableUtils.GetObjectHashCode(Comment, hash);
            hash = EquatableUtils.GetObjectHashCode(Memo, hash);
            // Items and Payments are hashed as whole list objects through EquatableUtils, matching
            // how Taxes and SharedToUsers are handled above.
            hash = EquatableUtils.GetObjectHashCode(Items, hash);
            hash = EquatableUtils.GetObjectHashCode(Payments, hash);
            hash = EquatableUtils.GetObjectHashCode(BillingAddress, hash);
            hash = EquatableUtils.GetObjectHashCode(ShippingAddress, hash);

            return hash;
        }
    }
}
