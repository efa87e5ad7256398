/*
 * Carries one invoice or estimate as flat values (header data, total, terms, contact, billing and
 * shipping address parts, memo and custom fields), with its line items and payments as
 * QuickBooksLineAgent and QuickBooksPaymentAgent lists. It has no logic beyond the constructor,
 * which fixes what a fresh instance looks like: three empty collections and every address part set
 * to an empty string, while all other strings stay null. Code reading an instance can treat
 * address parts as non-null unless a setter assigned null, but must check the other strings.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;
    using System.Collections.Generic;

    public class QuickBooksInvoiceAgent
    {
        #region Fields

        private String id;
        private DateTime createdOn;
        private DateTime modifiedOn;
        private InvoiceType invoiceType;
        private String invoiceNumber;
        private DateTime date;
        private DateTime dueDate;
        /// <summary>
        /// Total is stored as given; nothing here derives it from the Line items' Price and
        /// Quantity, so the two can disagree if set separately.
        /// </summary>
        private decimal total;
        private String contactId;
        private String name;
        /// <summary>
        /// Holds every line item of the document despite the singular name; each element is a
        /// QuickBooksLineAgent.
        /// </summary>
        private IList<QuickBooksLineAgent> line;
        private IList<QuickBooksPaymentAgent> payments;
        private String termName;
        /// <summary>
        /// Plain int with default 0; nothing in this class relates it to DueDate or TermName.
        /// </summary>
        private int termDueDay;
        private String currency;
        private String email;
        private String billAddrLine1;
        private String billAddrLine2;
        private String billAddrLine3;
        private String billAddrLine4;
        private String billAddrLine5;
        private String billAddrCity;
        private String billAddrCountry;
        private String billAddrCountrySubDivisionCode;
        private String billAddrPostalCode;
        private String billAddrNote;
        private String shipAddrLine1;
        private String shipAddrLine2;
        private String shipAddrLine3;
        private String shipAddrLine4;
        private String shipAddrLine5;
        private String shipAddrCity;
        private String shipAddrCountry;
        private String shipAddrCountrySubDivisionCode;
        private String shipAddrPostalCode;
        private String shipAddrNote;
        private String memo;
        /// <summary>
        /// Keyed by string; the Dictionary created in the constructor rejects a null key and throws
        /// on Add of a key already present, while assigning through the indexer overwrites the old
        /// value.
        /// </summary>
        private IDictionary<String, String> customFields;

        #endregion

        public QuickBooksInvoiceAgent()
        {
            // The three collections are created first so Line, Payments and CustomFields are
            // usable at once; a caller that later assigns null to any of them loses this.
            Line = new List<QuickBooksLineAgent>();
            Payments = new List<QuickBooksPaymentAgent>();
            CustomFields = new Dictionary<String, String>();

            // Every billing address part starts as an empty string rather than null. Id,
            // InvoiceNumber, ContactId, Name, TermName, Currency, Email and Memo are not set here
            // and stay null; the DateTime fields start at DateTime.MinValue, Total and TermDueDay
            // at 0, and InvoiceType at the enum's zero value.
            BillAddrLine1 = "";
            BillAddrLine2 = "";
            BillAddrLine3 = "";
            BillAddrLine4 = "";
            BillAddrLine5 = "";
            BillAddrCity = "";
            BillAddrCountry = "";
            BillAddrCountrySubDivisionCode = "";
            BillAddrPostalCode = "";
            BillAddrNote = "";

            // The shipping parts get the same empty-string default as the billing parts, so an
            // absent shipping address reads as ten empty strings, not nulls.
            ShipAddrLine1 = "";
            ShipAddrLine2 = "";
            ShipAddrLine3 = "";
            ShipAddrLine4 = "";
            ShipAddrLine5 = "";
            ShipAddrCity = "";
            ShipAddrCountry = "";
            ShipAddrCountrySubDivisionCode = "";
            ShipAddrPostalCode = "";
            ShipAddrNote = "";
        }

        #region Properties

        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// CreatedOn and ModifiedOn are independent of Date and DueDate; none of the four is
        /// validated or put in order by this class.
        /// </summary>
        public DateTime CreatedOn
        {
            get { return createdOn; }
            set { createdOn = value; }
        }

        public DateTime ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }

        public InvoiceType InvoiceType
        {
            get
            {
                return invoiceType;
            }

            set
            {
                invoiceType = value;
            }
        }

        public String InvoiceNumber
        {
            get { return invoiceNumber; }
            set { invoiceNumber = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public DateTime DueDate
        {
            get { return dueDate; }
            set { dueDate = value; }
        }

        public decimal Total
        {
            get { return total; }
            set { total = value; }
        }

        public String ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public IList<QuickBooksLineAgent> Line
        {
            get { return line; }
            set { line = value; }
        }

        /// <summary>
        /// Each payment agent carries its own InvoiceId and InvoiceNumber; this list does not check
        /// that they match this instance's Id or InvoiceNumber.
        /// </summary>
        public IList<QuickBooksPaymentAgent> Payments
        {
            get { return payments; }
            set { payments = value; }
        }

        public String TermName
        {
            get { return termName; }
            set { termName = value; }
        }

        public int TermDueDay
        {
            get { return termDueDay; }
            set { termDueDay = value; }
        }

        public String Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        public String Email
        {
            get { return email; }
            set { email = value; }
        }

        public String BillAddrLine1
        {
            get { return billAddrLine1; }
            set { billAddrLine1 = value; }
        }

        public String BillAddrLine2
        {
            get { return billAddrLine2; }
            set { billAddrLine2 = value; }
        }

        public String BillAddrLine3
        {
            get { return billAddrLine3; }
            set { billAddrLine3 = value; }
        }

        public String BillAddrLine4
        {
            get { return billAddrLine4; }
            set { billAddrLine4 = value; }
        }

        public String BillAddrLine5
        {
            get { return billAddrLine5; }
            set { billAddrLine5 = value; }
        }

        public String BillAddrCity
        {
            get { return billAddrCity; }
            set { billAddrCity = value; }
        }

        public String BillAddrCountry
        {
            get { return billAddrCountry; }
            set { billAddrCountry = value; }
        }

        /// <summary>
        /// Kept as a separate string beside the country; no format or code list is enforced here.
        /// </summary>
        public String BillAddrCountrySubDivisionCode
        {
            get { return billAddrCountrySubDivisionCode; }
            set { billAddrCountrySubDivisionCode = value; }
        }

        public String BillAddrPostalCode
        {
            get { return billAddrPostalCode; }
            set { billAddrPostalCode = value; }
        }

        public String BillAddrNote
        {
            get { return billAddrNote; }
            set { billAddrNote = value; }
        }

        public String ShipAddrLine1
        {
            get { return shipAddrLine1; }
            set { shipAddrLine1 = value; }
        }

        public String ShipAddrLine2
        {
            get { return shipAddrLine2; }
            set { shipAddrLine2 = value; }
        }

        public String ShipAddrLine3
        {
            get { return shipAddrLine3; }
            set { shipAddrLine3 = value; }
        }

        public String ShipAddrLine4
        {
            get { return shipAddrLine4; }
            set { shipAddrLine4 = value; }
        }

        public String ShipAddrLine5
        {
            get { return shipAddrLine5; }
            set { shipAddrLine5 = value; }
        }

        public String ShipAddrCity
        {
            get { return shipAddrCity; }
            set { shipAddrCity = value; }
        }

        public String ShipAddrCountry
        {
            get { return shipAddrCountry; }
            set { shipAddrCountry = value; }
        }

        public String ShipAddrCountrySubDivisionCode
        {
            get { return shipAddrCountrySubDivisionCode; }
            set { shipAddrCountrySubDivisionCode = value; }
        }

        public String ShipAddrPostalCode
        {
            get { return shipAddrPostalCode; }
            set { shipAddrPostalCode = value; }
        }

        public String ShipAddrNote
        {
            get { return shipAddrNote; }
            set { shipAddrNote = value; }
        }

        public String Memo
        {
            get { return memo; }
            set { memo = value; }
        }

        public IDictionary<String, String> CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }

        #endregion
    }
}
