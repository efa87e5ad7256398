/*
 * Holds a support ticket's contact details, status, category, subject and comment with its
 * replies, assignees, shared users and linked contacts, companies and projects, as a data-contract
 * entity whose stored properties are named through Field attributes. Most scalar setters go
 * through the inherited SetValue, while IsReplied, IsCreateEntry, OnBehalf and TicketUrl write
 * their fields directly. The constructor fills every collection with an empty list, which
 * RelatedEntities, Equals and GetHashCode then read without null checks. Equality is by value over
 * the base check, the scalars and the lists, and the hash folds in the same members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Both IEquatable&lt;Ticket&gt; and the overridden Equals(object) compare by value, so two
    /// separately built tickets holding matching data are equal though they are different objects.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("Ticket")]
    public class Ticket : EntityBase, IEquatable<Ticket>, IRelatedEntities, IAssignees<TicketAssignee>, ISharedToUsers, IIndex
    {
        /// <summary>
        /// nameof is resolved at compile time, so this constant follows a rename of the class.
        /// </summary>
        public const string STR_ClassName = nameof(Ticket);

        private int m_ticketId;

        private string m_companyName;

        private string m_firstName;

        private string m_lastName;

        private string m_emailAddress;

        private string m_phoneNumber;

        private TicketStatus m_status;

        private TicketCategory m_category;

        private string m_subject;

        private string m_comment;
        #region Properties

        [Field("TicketId")]
        [DataMember]
        public int TicketId
        {
            get
            {
                return m_ticketId;
            }
            set
            {
                // The cast gives the null argument the type string, which fixes the SetValue
                // overload that is bound; the same pattern repeats in every SetValue-backed
                // setter.
                SetValue(ref m_ticketId, value, (string)null);
            }
        }

        [Field("CompanyName")]
        [DataMember]
        public string CompanyName
        {
            get
            {
                return m_companyName;
            }
            set
            {
                SetValue(ref m_companyName, value, (string)null);
            }
        }

        [Field("FirstName")]
        [DataMember]
        public string FirstName
        {
            get
            {
                return m_firstName;
            }
            set
            {
                SetValue(ref m_firstName, value, (string)null);
            }
        }

        [Field("LastName")]
        [DataMember]
        public string LastName
        {
            get
            {
                return m_lastName;
            }
            set
            {
                SetValue(ref m_lastName, value, (string)null);
            }
        }

        [Field("EmailAddress")]
        [DataMember]
        public string EmailAddress
        {
            get
            {
                return m_emailAddress;
            }
            set
            {
                SetValue(ref m_emailAddress, value, (string)null);
            }
        }

        [Field("PhoneNumber")]
        [DataMember]
        public string PhoneNumber
        {
            get
            {
                return m_phoneNumber;
            }
            set
            {
                SetValue(ref m_phoneNumber, value, (string)null);
            }
        }

        /// <summary>
        /// Gets or Sets status
        /// </summary>
        [DataMember]
        public TicketStatus Status
        {
            get
            {
                return m_status;
            }
            set
            {
                SetValue(ref m_status, value, (string)null);
            }
        }

        /// <summary>
        /// Gets or Sets category
        /// </summary>
        [DataMember]
        public TicketCategory Category
        {
            get
            {
                return m_category;
            }
            set
            {
                SetValue(ref m_category, value, (string)null);
            }
        }

        [Field("Subject")]
        [DataMember]
        public string Subject
        {
            get
            {
                return m_subject;
            }
            set
            {
                SetValue(ref m_subject, value, (string)null);
            }
        }

        [Field("Comment")]
        [DataMember]
        public string Comment
        {
            get
            {
                return m_comment;
            }
            set
            {
                SetValue(ref m_comment, value, (string)null);
            }
        }

        #endregion

        /// <summary>
        /// Each collection starts as an empty list so a new ticket can be enumerated, compared and
        /// hashed; assigning null through one of the public setters brings back a null case that
        /// those members do not check for.
        /// </summary>
        public Ticket()
        {
            Replies = new List<TicketReply>();
            SharedToUsers = new List<Guid>();
            Assignees = new List<TicketAssignee>();
            Contacts = new List<EntityView>();
            Companies = new List<EntityView>();
            Projects = new List<EntityView>();
        }

        /// <summary>
        /// Lazy iterator that reads the lists only when enumerated, so entries added before
        /// iteration still appear; order is all contacts, then companies, then projects, so 2
        /// contacts, 0 companies and 1 project yield 3 views in that order.
        /// </summary>
        public IEnumerable<EntityView> RelatedEntities
        {
            get
            {
                foreach (var contact in Contacts)
                    yield return contact;
                foreach (var company in Companies)
                    yield return company;
                foreach (var project in Projects)
                    yield return project;
            }
        }
        public bool Equals(Ticket other)
        {
            // The inherited check runs first and short-circuits; the ticket's own members are read
            // only when it returns true.
            if (!base.Equals((EntityBase)other))
                return false;

            // Strings use ==, which is ordinal and case-sensitive, so "Open" and "open" differ;
            // the six lists go through IsListEqual. IndexStatus is left out, so tickets differing
            // only in index state are equal.
            return TicketId == other.TicketId &&
                   FirstName == other.FirstName &&
                   LastName == other.LastName &&
                   EmailAddress == other.EmailAddress &&
                   PhoneNumber == other.PhoneNumber &&
                   Status == other.Status &&
                   Category == other.Category &&
                   Subject == other.Subject &&
                   Comment == other.Comment &&
                   IsReplied == other.IsReplied &&
                   IsCreateEntry == other.IsCreateEntry &&
                   OnBehalf == other.OnBehalf &&
                   EquatableUtils.IsListEqual(Replies, other.Replies) &&
                   EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers) &&
                   EquatableUtils.IsListEqual(Assignees, other.Assignees) &&
                   EquatableUtils.IsListEqual(Contacts, other.Contacts) &&
                   EquatableUtils.IsListEqual(Companies, other.Companies) &&
                   EquatableUtils.IsListEqual(Projects, other.Projects) &&
                   TicketUrl == other.TicketUrl &&
                   CompanyName == other.CompanyName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            // Exact type match: an instance of a class derived from Ticket never equals a plain
            // Ticket here, even with identical data.
            if (obj.GetType() != GetType())
                return false;
            var other = (Ticket)obj;
            return Equals(other);
        }

        public static bool operator ==(Ticket obj1, Ticket obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            // The casts to object make these null tests use reference comparison; without them the
            // overloaded == would call itself.
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Ticket obj1, Ticket obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a Ticket be compared with an object-typed value; obj1.Equals(obj2) binds to
        /// Equals(object), so the exact-type check applies.
        /// </summary>
        public static bool operator ==(Ticket obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Ticket obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Ticket obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            // The call is made on obj2, the Ticket side, so its Equals(object) decides the result
            // whatever obj1's runtime type is.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Ticket obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs the next member's hash (*
            // binds tighter than ^); e.g. base hash 1 and TicketId 2 give 1*397 ^ 2 = 399. All
            // these members are mutable, so a ticket changed while used as a hash key is no longer
            // found under its old hash.
            return (((((((((((((((((((base.GetHashCode() * 397 ^
                  TicketId.GetHashCode()) * 397 ^
                  CompanyName.GetObjectHashCode()) * 397 ^
                  FirstName.GetObjectHashCode()) * 397 ^
                  LastName.GetObjectHashCode()) * 397 ^
                  EmailAddress.GetObjectHashCode()) * 397 ^
                  PhoneNumber.GetObjectHashCode()) * 397 ^
                  Status.GetObjectHashCode()) * 397 ^
                  Category.GetObjectHashCode()) * 397 ^
                  Subject.GetObjectHashCode()) * 397 ^
                  Comment.GetObjectHashCode()) * 397 ^
                   IsReplied.GetHashCode()) * 397 ^
                   IsCreateEntry.GetHashCode()) * 397 ^
                   OnBehalf.GetObjectHashCode()) * 397 ^
                   Replies.GetListHashCode()) * 397 ^
                   TicketUrl.GetObjectHashCode()) * 397 ^
                   SharedToUsers.GetListHashCode()) * 397 ^
                   Assignees.GetListHashCode()) * 397 ^
                   Contacts.GetListHashCode()) * 397 ^
                   Companies.GetListHashCode()) * 397 ^
                   Projects.GetListHashCode();
        }

        /// <summary>
        /// Status and Category carry no Field attribute; these private Guid properties carry the
        /// StatusId and CategoryId field names instead, and without DataMember they are not part of
        /// the data contract.
        /// </summary>
        [Field("StatusId")]
        private Guid StatusId { get; set; }

        [Field("CategoryId")]
        private Guid CategoryId { get; set; }

        bool m_isReplied;

        /// <summary>
        /// This setter, like those of IsCreateEntry, OnBehalf and TicketUrl, assigns its field
        /// directly and skips SetValue, so whatever SetValue does on assignment does not happen for
        /// them.
        /// </summary>
        [Field("IsReplied")]
        [DataMember]
        public bool IsReplied
        {
            get
            {
                return m_isReplied;
            }
            set
            {
                m_isReplied = value;
            }
        }


        bool m_isCreateEntry;

        [DataMember]
        [Field("IsCreateEntry")]
        public bool IsCreateEntry
        {
            get
            {
                return m_isCreateEntry;
            }
            set
            {
                m_isCreateEntry = value;
            }
        }


        string m_onBehalf;

        [Field("OnBehalf")]
        [DataMember]
        public string OnBehalf
        {
            get
            {
                return m_onBehalf;
            }
            set
            {
                m_onBehalf = value;
            }
        }


        [DataMember]
        public IList<TicketReply> Replies { get; set; }


        string m_TicketUrl;

        [Field("TicketUrl")]
        [DataMember]
        public string TicketUrl
        {
            get
            {
                return m_TicketUrl;
            }
            set
            {
                m_TicketUrl = value;
            }
        }



        [DataMember]
        public IList<Guid> SharedToUsers { get; set; }





        [DataMember]
        public IList<TicketAssignee> Assignees { get; set; }


        /// <summary>
        /// Serialized with the contract but used by neither Equals nor GetHashCode.
        /// </summary>
        [DataMember]
        public IndexStatus IndexStatus { get; set; }

        /// <summary>
        /// Contacts, Companies and Projects are the three sources RelatedEntities concatenates, in
        /// that order.
        /// </summary>
        [DataMember]
        public IList<EntityView> Contacts { get; set; }


        [DataMember]
        public IList<EntityView> Companies { get; set; }


        [DataMember]
        public IList<EntityView> Projects { get; set; }
    }
}
