/*
 * Holds one QuickBooks job as plain data: QuickBooksJob is an outer record with its own Id and
 * Timestamp, and it wraps a QuickBooksJobAgent that carries the job's fields. Both constructors
 * create their nested object, so a new QuickBooksJob has a non-null Entity, and that Entity has a
 * non-null CustomFieldAgent. Every property is a bare get/set over a private field, with no
 * validation, trimming or change tracking. Whatever a caller assigns, including null, is stored
 * and returned unchanged.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Project
{
    /// <summary>
    /// Implements IObjectBase&lt;string&gt;. It adds no behaviour beyond holding the job data in
    /// Entity next to an Id and a Timestamp.
    /// </summary>
    public class QuickBooksJob : IObjectBase<string>
    {
        /// <summary>
        /// Backing field for Entity. The constructor fills it, but the public setter can later
        /// replace it with another instance or with null.
        /// </summary>
        private QuickBooksJobAgent _quickBooksJobAgent;
        public QuickBooksJobAgent Entity
        {
            get { return _quickBooksJobAgent; }
            set { _quickBooksJobAgent = value; }
        }

        /// <summary>
        /// The wrapper's Id is stored apart from Entity.Id, and nothing here copies one into the
        /// other, so a caller that needs them equal must set both.
        /// </summary>
        private string _id;
        public string Id { get => _id; set => _id = value; }

        /// <summary>
        /// This field is non-nullable, so a job whose Timestamp was never assigned reports
        /// default(DateTime), which is DateTime.MinValue, rather than null.
        /// </summary>
        private DateTime _timestamp;
        public DateTime Timestamp { get => _timestamp; set => _timestamp = value; }

        /// <summary>
        /// Creates the agent up front, so code that reads job.Entity.JobName right after
        /// construction does not hit a null Entity.
        /// </summary>
        public QuickBooksJob()
        {
            this.Entity = new QuickBooksJobAgent();
        }
    }
    /// <summary>
    /// Flat data record for one job: the customer link, billing and shipping addresses, contact
    /// details, custom fields and the job's dates.
    /// </summary>
    public class QuickBooksJobAgent
    {
        private string _id;
        /// <summary>
        /// CreatedOn and ModifiedOn are plain DateTime values and start as DateTime.MinValue.
        /// Unlike the three schedule dates below, they cannot hold null to mean "no value".
        /// </summary>
        private DateTime _createdOn;
        private DateTime _modifiedOn;
        /// <summary>
        /// CustomerId and CustomerFullName are independent strings, and no setter checks that they
        /// refer to the same customer.
        /// </summary>
        private string _customerId;
        private string _customerFullName;
        /// <summary>
        /// Billing address: up to five free-form lines, then city, country, country subdivision
        /// code, postal code and a note. Any of these may stay null when nothing assigns it.
        /// </summary>
        private string _billAddrLine1;
        private string _billAddrLine2;
        private string _billAddrLine3;
        private string _billAddrLine4;
        private string _billAddrLine5;
        private string _billAddrCity;
        private string _billAddrCountry;
        private string _billAddrCountrySubDivisionCode;
        private string _billAddrPostalCode;
        private string _billAddrNote;
        /// <summary>
        /// The shipping address repeats the billing block field for field under the ShipAddr
        /// prefix. The two blocks are stored separately, and neither is filled from the other.
        /// </summary>
        private string _shipAddrLine1;
        private string _shipAddrLine2;
        private string _shipAddrLine3;
        private string _shipAddrLine4;
        private string _shipAddrLine5;
        private string _shipAddrCity;
        private string _shipAddrCountry;
        private string _shipAddrCountrySubDivisionCode;
        private string _shipAddrPostalCode;
        private string _shipAddrNote;
        /// <summary>
        /// JobName, CompanyName, Phone and Email are stored as given, and the class enforces no
        /// format on the phone number or the email address.
        /// </summary>
        private string _jobName;
        private string _companyName;
        private string _phone;
        private string _email;
        /// <summary>
        /// Custom field holder. The constructor creates it so it starts non-null, but the setter
        /// accepts null.
        /// </summary>
        private QuickBooksCustomFieldAgent _customFieldAgent;
        private string _jobDescription;
        /// <summary>
        /// The schedule dates are DateTime?, so null means the date was never set. StartDate,
        /// ProjectedEndDate and EndDate are not checked against each other, so an end before the
        /// start is stored unchanged.
        /// </summary>
        private DateTime? _startDate;
        private DateTime? _projectedEndDate;
        private DateTime? _endDate;
        /// <summary>
        /// Only the custom field holder is created here. Every string field starts as null, and the
        /// two non-nullable dates start as DateTime.MinValue.
        /// </summary>
        public QuickBooksJobAgent()
        {
            CustomFieldAgent = new QuickBooksCustomFieldAgent();
        }
        /// <summary>
        /// Each property below reads and writes its private field directly with no side effects, so
        /// reading back after a set returns exactly the assigned value.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        public DateTime CreatedOn
        {
            get
            {
                return _createdOn;
            }

            set
            {
                _createdOn = value;
            }
        }

        public DateTime ModifiedOn
        {
            get
            {
                return _modifiedOn;
            }

            set
            {
                _modifiedOn = value;
            }
        }

        public string CustomerId
        {
            get
            {
                return _customerId;
            }

            set
            {
                _customerId = value;
            }
        }

        public string CustomerFullName
        {
            get
            {
                return _customerFullName;
            }

            set
            {
                _customerFullName = value;
            }
        }

        public string BillAddrLine1
        {
            get
            {
                return _billAddrLine1;
            }

            set
            {
                _billAddrLine1 = value;
            }
        }

        public string BillAddrLine2
        {
            get
            {
                return _billAddrLine2;
            }

            set
            {
                _billAddrLine2 = value;
            }
        }

        public string BillAddrLine3
        {
            get
            {
                return _billAddrLine3;
            }

            set
            {
                _billAddrLine3 = value;
            }
        }

        public string BillAddrLine4
        {
            get
            {
                return _billAddrLine4;
            }

            set
            {
                _billAddrLine4 = value;
            }
        }

        public string BillAddrLine5
        {
            get
            {
                return _billAddrLine5;
            }

            set
            {
                _billAddrLine5 = value;
            }
        }

        public string BillAddrCity
        {
            get
            {
                return _billAddrCity;
            }

            set
            {
                _billAddrCity = value;
            }
        }

        public string BillAddrCountry
        {
            get
            {
                return _billAddrCountry;
            }

            set
            {
                _billAddrCountry = value;
            }
        }

        public string BillAddrCountrySubDivisionCode
        {
            get
            {
                return _billAddrCountrySubDivisionCode;
            }

            set
            {
                _billAddrCountrySubDivisionCode = value;
            }
        }

        public string BillAddrPostalCode
        {
            get
            {
                return _billAddrPostalCode;
            }

            set
            {
                _billAddrPostalCode = value;
            }
        }

        public string BillAddrNote
        {
            get
            {
                return _billAddrNote;
            }

            set
            {
                _billAddrNote = value;
            }
        }

        public string ShipAddrLine1
        {
            get
            {
                return _shipAddrLine1;
            }

            set
            {
                _shipAddrLine1 = value;
            }
        }

        public string ShipAddrLine2
        {
            get
            {
                return _shipAddrLine2;
            }

            set
            {
                _shipAddrLine2 = value;
            }
        }

        public string ShipAddrLine3
        {
            get
            {
                return _shipAddrLine3;
            }

            set
            {
                _shipAddrLine3 = value;
            }
        }

        public string ShipAddrLine4
        {
            get
            {
                return _shipAddrLine4;
            }

            set
            {
                _shipAddrLine4 = value;
            }
        }

        public string ShipAddrLine5
        {
            get
            {
                return _shipAddrLine5;
            }

            set
            {
                _shipAddrLine5 = value;
            }
        }

        public string ShipAddrCity
        {
            get
            {
                return _shipAddrCity;
            }

            set
            {
                _shipAddrCity = value;
            }
        }

        public string ShipAddrCountry
        {
            get
            {
                return _shipAddrCountry;
            }

            set
            {
                _shipAddrCountry = value;
            }
        }

        public string ShipAddrCountrySubDivisionCode
        {
            get
            {
                return _shipAddrCountrySubDivisionCode;
            }

            set
            {
                _shipAddrCountrySubDivisionCode = value;
            }
        }

        public string ShipAddrPostalCode
        {
            get
            {
                return _shipAddrPostalCode;
            }

            set
            {
                _shipAddrPostalCode = value;
            }
        }

        public string ShipAddrNote
        {
            get
            {
                return _shipAddrNote;
            }

            set
            {
                _shipAddrNote = value;
            }
        }

        public string JobName
        {
            get
            {
                return _jobName;
            }

            set
            {
                _jobName = value;
            }
        }

        public string CompanyName
        {
            get
            {
                return _companyName;
            }

            set
            {
                _companyName = value;
            }
        }

        public string Phone
        {
            get
            {
                return _phone;
            }

            set
            {
                _phone = value;
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }

            set
            {
                _email = value;
            }
        }

        /// <summary>
        /// Assigning null here undoes the constructor's guarantee, and any code that then reads
        /// custom fields through this property has to handle null itself.
        /// </summary>
        public QuickBooksCustomFieldAgent CustomFieldAgent
        {
            get
            {
                return _customFieldAgent;
            }

            set
            {
                _customFieldAgent = value;
            }
        }

        public string JobDescription
        {
            get
            {
                return _jobDescription;
            }

            set
            {
                _jobDescription = value;
            }
        }

        /// <summary>
        /// HasValue is false until a date is assigned, and assigning null clears a start date that
        /// was set earlier.
        /// </summary>
        public DateTime? StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                _startDate = value;
            }
        }

        public DateTime? ProjectedEndDate
        {
            get
            {
                return _projectedEndDate;
            }

            set
            {
                _projectedEndDate = value;
            }
        }

        /// <summary>
        /// EndDate and ProjectedEndDate are separate fields, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                _endDate = value;
            }
        }
    }
}
