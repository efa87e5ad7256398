/*
 * Holds one job record as plain data. QuickBooksJob is the outer object with its own string Id and
 * Timestamp, and it carries a QuickBooksJobAgent in Entity. The agent's properties hold the
 * customer link, billing and shipping addresses, contact details, custom fields and job dates.
 * Every property is a plain get/set over a private field, so no value is checked, trimmed or
 * derived. Both constructors fill in the nested objects, so a new job has a non-null Entity and a
 * non-null Entity.CustomFieldAgent until a caller replaces them.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// The wrapper's Id and Timestamp are stored apart from the agent's Id, CreatedOn and
    /// ModifiedOn, and nothing here copies one to the other, so a caller that needs them equal must
    /// set both.
    /// </summary>
    public class QuickBooksJob : IObjectBase<string>
    {
        /// <summary>
        /// Backing field for Entity; the constructor fills it with a new empty agent.
        /// </summary>
        private QuickBooksJobAgent _quickBooksJobAgent;
        private string _quickBooksJobAgentId;
        /// <summary>
        /// Non-nullable, so an unset timestamp reads as DateTime.MinValue rather than as missing.
        /// </summary>
        private DateTime _quickBooksJobAgentTimestamp;

        /// <summary>
        /// Gets or sets entity
        /// </summary>
        public QuickBooksJobAgent Entity
        {
            get { return _quickBooksJobAgent; }
            // Accepts null; after that, any access such as Entity.JobName or
            // Entity.CustomFieldAgent throws a NullReferenceException.
            set { _quickBooksJobAgent = value; }
        }

        /// <summary>
        /// QuickBooksJobAgentId
        /// </summary>
        public string Id
        {
            get { return _quickBooksJobAgentId; }
            set { _quickBooksJobAgentId = value; }
        }

        /// <summary>
        /// QuickBooksJobAgentTimestamp
        /// </summary>
        public DateTime Timestamp
        {
            get { return _quickBooksJobAgentTimestamp; }
            set { _quickBooksJobAgentTimestamp = value; }
        }

        /// <summary>
        /// Creates the agent eagerly so callers can write job.Entity.JobName straight after
        /// construction without a null check; Id stays null and Timestamp stays DateTime.MinValue.
        /// </summary>
        public QuickBooksJob()
        {
            this.Entity = new QuickBooksJobAgent();
        }
    }

    /// <summary>
    /// Flat data holder for one job. It holds a customer reference, two parallel address groups,
    /// contact data, custom fields and optional dates, and no member validates values or ties them
    /// to each other.
    /// </summary>
    public class QuickBooksJobAgent
    {
        private string _quickBooksJobAgentId;
        /// <summary>
        /// CreatedOn and ModifiedOn are non-nullable, so when never set they read as
        /// DateTime.MinValue, and nothing checks that ModifiedOn is not earlier than CreatedOn.
        /// </summary>
        private DateTime _creationTimestamp;
        private DateTime _modificationTimestamp;

        /// <summary>
        /// CustomerId and CustomerFullName are stored separately; nothing here checks that they
        /// name the same customer.
        /// </summary>
        private string _quickBooksCustomerId;
        private string _quickBooksCustomerFullName;

        /// <summary>
        /// Billing address: five free-text lines plus city, country, subdivision code, postal code
        /// and note; the shipping group below has the same ten fields in the same order.
        /// </summary>
        private string _quickBooksBillAddrLine1;
        private string _quickBooksBillAddrLine2;
        private string _quickBooksBillAddrLine3;
        private string _quickBooksBillAddrLine4;
        private string _quickBooksBillAddrLine5;
        private string _quickBooksBillAddrCity;
        private string _quickBooksBillAddrCountry;
        private string _quickBooksBillAddrCountrySubDivisionCode;
        private string _quickBooksBillAddrPostalCode;
        private string _quickBooksBillAddrNote;

        private string _quickBooksShipAddrLine1;
        private string _quickBooksShipAddrLine2;
        private string _quickBooksShipAddrLine3;
        private string _quickBooksShipAddrLine4;
        private string _quickBooksShipAddrLine5;
        private string _quickBooksShipAddrCity;
        private string _quickBooksShipAddrCountry;
        private string _quickBooksShipAddrCountrySubDivisionCode;
        private string _quickBooksShipAddrPostalCode;
        private string _quickBooksShipAddrNote;

        private string _quickBooksJobName;
        private string _quickBooksCompanyName;
        private string _quickBooksPhone;
        private string _quickBooksEmail;

        private QuickBooksCustomFieldAgent _quickBooksCustomFieldAgent;
        private string _quickBooksJobDescription;
        /// <summary>
        /// The three job dates are nullable, unlike CreatedOn and ModifiedOn, so null stands for a
        /// date that was not given; no order between start, projected end and end is enforced.
        /// </summary>
        private DateTime? _quickBooksStartDate;
        private DateTime? _quickBooksProjectedEndDate;
        private DateTime? _quickBooksEndDate;

        /// <summary>
        /// Creates the custom field holder eagerly, so CustomFieldAgent is non-null on a new agent
        /// while every string property starts as null and every nullable date starts as null.
        /// </summary>
        public QuickBooksJobAgent()
        {
            this.CustomFieldAgent = new QuickBooksCustomFieldAgent();
        }

        /// <summary>
        /// Separate from QuickBooksJob.Id and null on a new agent until assigned.
        /// </summary>
        public string Id
        {
            get { return _quickBooksJobAgentId; }
            set { _quickBooksJobAgentId = value; }
        }

        public DateTime CreatedOn
        {
            get { return _creationTimestamp; }
            set { _creationTimestamp = value; }
        }

        public DateTime ModifiedOn
        {
            get { return _modificationTimestamp; }
            set { _modificationTimestamp = value; }
        }

        public string CustomerId
        {
            get { return _quickBooksCustomerId; }
            set { _quickBooksCustomerId = value; }
        }

        public string CustomerFullName
        {
            get { return _quickBooksCustomerFullName; }
            set { _quickBooksCustomerFullName = value; }
        }

        /// <summary>
        /// The five lines are independent fields; an empty or null earlier line does not shift
        /// later lines up.
        /// </summary>
        public string BillAddrLine1
        {
            get { return _quickBooksBillAddrLine1; }
            set { _quickBooksBillAddrLine1 = value; }
        }

        public string BillAddrLine2
        {
            get { return _quickBooksBillAddrLine2; }
            set { _quickBooksBillAddrLine2 = value; }
        }

        public string BillAddrLine3
        {
            get { return _quickBooksBillAddrLine3; }
            set { _quickBooksBillAddrLine3 = value; }
        }

        public string BillAddrLine4
        {
            get { return _quickBooksBillAddrLine4; }
            set { _quickBooksBillAddrLine4 = value; }
        }

        public string BillAddrLine5
        {
            get { return _quickBooksBillAddrLine5; }
            set { _quickBooksBillAddrLine5 = value; }
        }

        public string BillAddrCity
        {
            get { return _quickBooksBillAddrCity; }
            set { _quickBooksBillAddrCity = value; }
        }

        public string BillAddrCountry
        {
            get { return _quickBooksBillAddrCountry; }
            set { _quickBooksBillAddrCountry = value; }
        }

        public string BillAddrCountrySubDivisionCode
        {
            get { return _quickBooksBillAddrCountrySubDivisionCode; }
            set { _quickBooksBillAddrCountrySubDivisionCode = value; }
        }

        public string BillAddrPostalCode
        {
            get { return _quickBooksBillAddrPostalCode; }
            set { _quickBooksBillAddrPostalCode = value; }
        }

        public string BillAddrNote
        {
            get { return _quickBooksBillAddrNote; }
            set { _quickBooksBillAddrNote = value; }
        }

        /// <summary>
        /// Shipping lines mirror the billing lines one for one; nothing copies billing values into
        /// shipping when these are left null.
        /// </summary>
        public string ShipAddrLine1
        {
            get { return _quickBooksShipAddrLine1; }
            set { _quickBooksShipAddrLine1 = value; }
        }

        public string ShipAddrLine2
        {
            get { return _quickBooksShipAddrLine2; }
            set { _quickBooksShipAddrLine2 = value; }
        }

        public string ShipAddrLine3
        {
            get { return _quickBooksShipAddrLine3; }
            set { _quickBooksShipAddrLine3 = value; }
        }

        public string ShipAddrLine4
        {
            get { return _quickBooksShipAddrLine4; }
            set { _quickBooksShipAddrLine4 = value; }
        }

        public string ShipAddrLine5
        {
            get { return _quickBooksShipAddrLine5; }
            set { _quickBooksShipAddrLine5 = value; }
        }

        public string ShipAddrCity
        {
            get { return _quickBooksShipAddrCity; }
            set { _quickBooksShipAddrCity = value; }
        }

        public string ShipAddrCountry
        {
            get { return _quickBooksShipAddrCountry; }
            set { _quickBooksShipAddrCountry = value; }
        }

        public string ShipAddrCountrySubDivisionCode
        {
            get { return _quickBooksShipAddrCountrySubDivisionCode; }
            set { _quickBooksShipAddrCountrySubDivisionCode = value; }
        }

        public string ShipAddrPostalCode
        {
            get { return _quickBooksShipAddrPostalCode; }
            set { _quickBooksShipAddrPostalCode = value; }
        }

        public string ShipAddrNote
        {
            get { return _quickBooksShipAddrNote; }
            set { _quickBooksShipAddrNote = value; }
        }

        public string JobName
        {
            get { return _quickBooksJobName; }
            set { _quickBooksJobName = value; }
        }

        public string CompanyName
        {
            get { return _quickBooksCompanyName; }
            set { _quickBooksCompanyName = value; }
        }

        public string Phone
        {
            get { return _quickBooksPhone; }
            set { _quickBooksPhone = value; }
        }

        public string Email
        {
            get { return _quickBooksEmail; }
            set { _quickBooksEmail = value; }
        }

        /// <summary>
        /// The setter accepts null or an instance shared with another agent, and keeps that
        /// reference as given.
        /// </summary>
        public QuickBooksCustomFieldAgent CustomFieldAgent
        {
            get { return _quickBooksCustomFieldAgent; }
            set { _quickBooksCustomFieldAgent = value; }
        }

        public string JobDescription
        {
            get { return _quickBooksJobDescription; }
            set { _quickBooksJobDescription = value; }
        }

        /// <summary>
        /// Null means no start date; reading StartDate.Value while it is null throws
        /// InvalidOperationException, so check HasValue first.
        /// </summary>
        public DateTime? StartDate
        {
            get { return _quickBooksStartDate; }
            set { _quickBooksStartDate = value; }
        }

        public DateTime? ProjectedEndDate
        {
            get { return _quickBooksProjectedEndDate; }
            set { _quickBooksProjectedEndDate = value; }
        }

        /// <summary>
        /// Stored independently of ProjectedEndDate; both may be set, both null, or either one
        /// alone.
        /// </summary>
        public DateTime? EndDate
        {
            get { return _quickBooksEndDate; }
            set { _quickBooksEndDate = value; }
        }
    }
}
