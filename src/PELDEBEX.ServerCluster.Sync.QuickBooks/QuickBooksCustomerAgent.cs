/*
 * Flattens one customer record into plain string properties grouped as header, billing address,
 * shipping address, customer name and job details, primary contact, and custom fields. Every
 * property is a direct get/set over its backing field with no validation, trimming or cross-field
 * logic, so code mapping to or from another model must copy each field explicitly. Only the
 * constructor does any work: it gives CustomFields an empty list, so a new object starts with no
 * null collection.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    public class QuickBooksCustomerAgent
    {
        #region Declaration

        /// <summary>
        /// Id is a string, so no format is enforced, and an empty or null value is accepted as is.
        /// </summary>
        private String id;
        /// <summary>
        /// Both timestamps are value types and read DateTime.MinValue until set, which marks them
        /// as unset.
        /// </summary>
        private DateTime createdon;
        private DateTime modifiedon;

        /// <summary>
        /// Billing address is five free-text lines followed by city, country, subdivision code,
        /// postal code and a note. Lines are not shifted up when earlier ones are empty.
        /// </summary>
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

        /// <summary>
        /// Shipping address mirrors the billing fields one for one, but the two blocks are
        /// separate, so setting one never fills the other.
        /// </summary>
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

        /// <summary>
        /// Name parts and FullName are independent fields. FullName is not computed from first,
        /// middle, last and suffix, so changing a part leaves it stale unless FullName is set too.
        /// </summary>
        private String firstName;
        private String middleName;
        private String lastName;
        private String suffix;
        private String fullName;
        private String jobTitle;
        private String notes;
        private String companyName;

        /// <summary>
        /// Phone, alt phone, fax and mobile are raw strings with no number format applied.
        /// </summary>
        private String title;
        private String phone;
        private String email;
        private String altPhone;
        private String fax;
        private String mobile;

        /// <summary>
        /// Contact and AltContact are plain strings kept apart from the name fields above, and
        /// nothing links them to Phone or AltPhone.
        /// </summary>
        private String contact;
        private String altContact;

        /// <summary>
        /// Custom fields live in a list of name/type/value entries. Order and duplicates are
        /// whatever the caller adds, since nothing here removes or merges entries.
        /// </summary>
        private IList<QuickBooksCustomField> customFields;

        #endregion

        #region Constructor

        public QuickBooksCustomerAgent()
            : base()
        {
            // Starting with an empty list lets callers Add entries at once without a null check.
            // It goes through the property setter, which simply stores the list.
            CustomFields = new List<QuickBooksCustomField>();
        }

        #endregion

        #region Public Properties

        #region Header

        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Set by the caller. Assigning CreatedOn does not touch ModifiedOn, so keeping ModifiedOn
        /// at or after CreatedOn is up to the code that fills them.
        /// </summary>
        public DateTime CreatedOn
        {
            get { return createdon; }
            set { createdon = value; }
        }

        public DateTime ModifiedOn
        {
            get { return modifiedon; }
            set { modifiedon = value; }
        }

        #endregion

        #region Billing Address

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

        #endregion

        #region Shipping Address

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

        #endregion

        #region Customer

        public String FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public String MiddleName
        {
            get { return middleName; }
            set { middleName = value; }
        }

        public String LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public String Suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }

        public String FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        public String JobTitle
        {
            get { return jobTitle; }
            set { jobTitle = value; }
        }

        public String Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// CompanyName is independent of the person name fields, so a record can carry a company, a
        /// person, both or neither.
        /// </summary>
        public String CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        #endregion

        #region Primary Contact

        public String Title
        {
            get { return title; }
            set { title = value; }
        }

        public String Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public String Email
        {
            get { return email; }
            set { email = value; }
        }

        public String AltPhone
        {
            get { return altPhone; }
            set { altPhone = value; }
        }

        public String Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public String Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        public String Contact
        {
            get { return contact; }
            set { contact = value; }
        }

        public String AltContact
        {
            get { return altContact; }
            set { altContact = value; }
        }

        #endregion

        #region Custom Fields

        /// <summary>
        /// The setter stores the given reference, so the agent and the caller share one list and
        /// later changes made through either are seen by both. Assigning null replaces the empty
        /// list from the constructor.
        /// </summary>
        public IList<QuickBooksCustomField> CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }

        #endregion

        #endregion

    }

}
