using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Extension;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Inherited from <c>PELDEBEX.ServerCluster.Entity.EntityBase</c>
    /// </summary>
    /// <summary>
    /// Inherited from <c>PELDEBEX.ServerCluster.Entity.IIndex</c>
    /// </summary>
    /// <summary>
    /// Inherited from <c>PELDEBEX.ServerCluster.Object.IAttachments</c>
    /// </summary>
    /// <summary>
    /// Inherited from <c>PELDEBEX.ServerCluster.Entity.IRelatedEntities</c>
    /// </summary>
    /// <summary>
    /// Inherited from <c>PELDEBEX.ServerCluster.Entity.IAssignees</c>
    /// </summary>
    /// <summary>
    /// Inherited from <c>PELDEBEX.ServerCluster.Object.ISharedToUsers</c>
    /// </summary>
    [Serializable]
    [Item("Opportunity")]
    [DataContract]
    public class Opportunity : EntityBase, IEquatable<Opportunity>, IIndex, IAttachments<OpportunityAttachment>, IRelatedEntities, IAssignees<OpportunityAssignee>, ISharedToUsers
    {
        /// <summary>
        /// Every collection and the extension start non-null, so the getters, RelatedEntities,
        /// RelatedItems and the reminder accessors can be used on a new instance without null
        /// checks. The collection setters below accept any value, including null, which would make
        /// those members throw.
        /// </summary>
        public Opportunity()
        {
            Trackings = new List<OpportunityTracking>();
            Attachments = new List<OpportunityAttachment>();
            Assignees = new List<OpportunityAssignee>();
            Reminders = new List<OpportunityReminder>();

            Contacts = new List<EntityView>();
            Companies = new List<EntityView>();
            Projects = new List<EntityView>();
            
            Calendars = new List<EntityView>();
            Documents = new List<EntityView>();
            Emails = new List<EntityView>();
            Notes = new List<EntityView>();
            Tasks = new List<EntityView>();
            Invoices = new List<EntityView>();
            Phones = new List<EntityView>();

            Extension = new OpportunityExtension();
            SharedToUsers = new List<Guid>();
        }

        /// <summary>
        /// Gets or sets the Name property
        /// </summary>
        [DataMember]
        [Field("Name")]
        public string Name
        {
            get => m_name;            
            // Scalar properties go through SetValue so that each assignment can raise a change
            // notification under the property's name. The collection properties further down
            // assign their field directly and raise none.
            set => SetValue(ref m_name, value, nameof(Name));
        }

        /// <summary>
        /// Gets or sets the Comment property
        /// </summary>
        [DataMember]
        [Field("Comment")]
        public string Comment
        {
            get => m_comment;            
            set => SetValue(ref m_comment, value, nameof(Comment));
        }

        /// <summary>
        /// Gets or sets the ExpiryDate property
        /// </summary>
        [DataMember]
        [Field("ExpiryDate")]
        public DateTime? ExpiryDate
        {
            get => m_expiryDate;            
            set => SetValue(ref m_expiryDate, value, nameof(ExpiryDate));
        }

        /// <summary>
        /// Gets or sets the FollowUpDate property
        /// </summary>
        [DataMember]
        [Field("FollowUpDate")]
        public DateTime? FollowUpDate
        {
            get => m_followUpDate;            
            set => SetValue(ref m_followUpDate, value, nameof(FollowUpDate));
        }

        /// <summary>
        /// Gets or sets the Stage property
        /// </summary>
        [DataMember]
        public OpportunityStage Stage
        {
            get => m_stage;            
            set => SetValue(ref m_stage, value, nameof(Stage));
        }

        /// <summary>
        /// Gets or sets the Type property
        /// </summary>
        [DataMember]
        public OpportunityType Type
        {
            get => m_type;            
            set => SetValue(ref m_type, value, nameof(Type));
        }

        /// <summary>
        /// Gets or sets the SaleAmount property
        /// </summary>
        [DataMember]
        [Field("SaleAmount")]
        public decimal SaleAmount
        {
            get => m_saleAmount;            
            set => SetValue(ref m_saleAmount, value, nameof(SaleAmount));
        }

        /// <summary>
        /// Gets or sets the Currency property
        /// </summary>
        [DataMember]
        public Currency Currency
        {
            get => m_currency;            
            set => SetValue(ref m_currency, value, nameof(Currency));
        }

        /// <summary>
        /// Gets or sets the Probability property
        /// </summary>
        [DataMember]
        [Field("Probability")]
        public int Probability
        {
            get => m_probability;            
            set => SetValue(ref m_probability, value, nameof(Probability));
        }

        /// <summary>
        /// Gets or sets the CustomField1 property
        /// </summary>
        [DataMember]
        [Field("CustomField1")]
        public string CustomField1
        {
            get => m_customField1;            
            set => SetValue(ref m_customField1, value, nameof(CustomField1));
        }

        /// <summary>
        /// Gets or sets the CustomField2 property
        /// </summary>
        [DataMember]
        [Field("CustomField2")]
        public string CustomField2
        {
            get => m_customField2;            
            set => SetValue(ref m_customField2, value, nameof(CustomField2));
        }

        /// <summary>
        /// Gets or sets the CustomField3 property
        /// </summary>
        [DataMember]
        [Field("CustomField3")]
        public string CustomField3
        {
            get => m_customField3;            
            set => SetValue(ref m_customField3, value, nameof(CustomField3));
        }

        /// <summary>
        /// Gets or sets the CustomField4 property
        /// </summary>
        [DataMember]
        [Field("CustomField4")]
        public string CustomField4
        {
            get => m_customField4;            
            set => SetValue(ref m_customField4, value, nameof(CustomField4));
        }

        /// <summary>
        /// Gets or sets the CustomField5 property
        /// </summary>
        [DataMember]
        [Field("CustomField5")]
        public string CustomField5
        {
            get => m_customField5;            
            set => SetValue(ref m_customField5, value, nameof(CustomField5));
        }

        /// <summary>
        /// Gets or sets the CustomField6 property
        /// </summary>
        [DataMember]
        [Field("CustomField6")]
        public string CustomField6
        {
            get => m_customField6;            
            set => SetValue(ref m_customField6, value, nameof(CustomField6));
        }

        /// <summary>
        /// Gets or sets the CustomField7 property
        /// </summary>
        [DataMember]
        [Field("CustomField7")]
        public string CustomField7
        {
            get => m_customField7;            
            set => SetValue(ref m_customField7, value, nameof(CustomField7));
        }

        /// <summary>
        /// Gets or sets the CustomField8 property
        /// </summary>
        [DataMember]
        [Field("CustomField8")]
        public string CustomField8
        {
            get => m_customField8;            
            set => SetValue(ref m_customField8, value, nameof(CustomField8));
        }

        /// <summary>
        /// Gets or sets the self-tracking dependency entities
        /// </summary>
        [DataMember]
        public IList<OpportunityTracking> Trackings
        {
            get => m_trackings;            
            // Replacing the list raises no change notification. Changes made to the list's
            // contents raise none either.
            set => m_trackings = value;
        }
		
		/// <summary>
        /// Gets or sets the attachments
        /// </summary>
        [DataMember]
        public IList<OpportunityAttachment> Attachments
        {
            get => m_attachments;            
            set => m_attachments = value;
        }
        
        /// <summary>
        /// Gets or sets the Extension
        /// </summary>
        [DataMember]
        public OpportunityExtension Extension
        {
            get => m_extension;            
            set => m_extension = value;
        }

        /// <summary>
        /// Gets or sets the Assignees
        /// </summary>
        [DataMember]
        public IList<OpportunityAssignee> Assignees
        {
            get => m_assignees;            
            set => m_assignees = value;
        }
				
		/// <summary>
        /// Gets or sets the Reminders
        /// </summary>
        [DataMember]
        public IList<OpportunityReminder> Reminders
        {
            get => m_reminders;            
            set => m_reminders = value;
        }

		/// <summary>
        /// Gets or sets the Contacts
        /// </summary>
        [DataMember]
        public IList<EntityView> Contacts
        {
            get => m_contacts;            
            set => m_contacts = value;
        }

		/// <summary>
        /// Gets or sets the Companies
        /// </summary>
        [DataMember]
        public IList<EntityView> Companies
        {
            get => m_companies;            
            set => m_companies = value;
        }

		/// <summary>
        /// Gets or sets the Projects
        /// </summary>
        [DataMember]
        public IList<EntityView> Projects
        {
            get => m_projects;            
            set => m_projects = value;
        }

	    // Properties not in entity definition
	    /// <summary>
	    /// Gets all the related entities
	    /// </summary>
	    public IEnumerable<EntityView> RelatedEntities
	    {
            // This is an iterator, so the lists are read only when the sequence is enumerated.
            // Changes made to Contacts, Companies or Projects before that point show up in the
            // result. Items are yielded as contacts first, then companies, then projects, and
            // duplicates are kept.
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
     
		/// <summary>
        /// Gets or sets the Calendars
        /// </summary>
        [DataMember]
        public IList<EntityView> Calendars
        {
            get => m_calendars;            
            set => m_calendars = value;
        }

		/// <summary>
        /// Gets or sets the Documents
        /// </summary>
        [DataMember]
        public IList<EntityView> Documents
        {
            get => m_documents;            
            set => m_documents = value;
        }

		/// <summary>
        /// Gets or sets the Emails
        /// </summary>
        [DataMember]
        public IList<EntityView> Emails
        {
            get => m_emails;            
            set => m_emails = value;
        }

		/// <summary>
        /// Gets or sets the Notes
        /// </summary>
        [DataMember]
        public IList<EntityView> Notes
        {
            get => m_notes;            
            set => m_notes = value;
        }

		/// <summary>
        /// Gets or sets the Tasks
        /// </summary>
        [DataMember]
        public IList<EntityView> Tasks
        {
            get => m_tasks;            
            set => m_tasks = value;
        }

		/// <summary>
        /// Gets or sets the Invoices
        /// </summary>
        [DataMember]
        public IList<EntityView> Invoices
        {
            get => m_invoices;            
            set => m_invoices = value;
        }

		/// <summary>
        /// Gets or sets the Phones
        /// </summary>
        [DataMember]
        public IList<EntityView> Phones
        {
            get => m_phones;            
            set =>m_phones = value;
        }

	    // Properties not in entity definition
	    /// <summary>
	    /// Gets all the related items
	    /// </summary>
	    public IEnumerable<EntityView> RelatedItems
	    {
	        get
	        {
	            // Unlike RelatedEntities, this copies everything into a new list on each call. The
	            // caller gets a snapshot that later changes to the source lists do not affect.
	            // AddRange throws if any of these lists has been set to null.
	            var relatedItems = new List<EntityView>();

	            // The order is calendars, documents, e-mails, notes, tasks, invoices, then phones.
	            // Duplicates are kept.
	            relatedItems.AddRange(this.Calendars);
	            relatedItems.AddRange(this.Documents);
	            relatedItems.AddRange(this.Emails);
	            relatedItems.AddRange(this.Notes);
	            relatedItems.AddRange(this.Tasks);
	            relatedItems.AddRange(this.Invoices);
	            relatedItems.AddRange(this.Phones);

	            return relatedItems;
	        }
	    }
        /// <summary>
        /// Gets or sets the IndexStatus
        /// </summary>
        [DataMember]
        public IndexStatus IndexStatus
        {
            get => m_indexStatus;            
            set => m_indexStatus = value;
        }
		/// <summary>
        /// Gets or sets the reminder which is shown as pop-up notification
        /// </summary>
        public OpportunityReminder PopupReminder
        {
            // Only the first pop-up reminder counts. If Reminders holds several, the rest are
            // invisible here. The getter returns null when there is none.
            get
            {
                var reminder = Reminders.FirstOrDefault(r => r.Type == ReminderType.Popup);
                return reminder;
            }
            set
            {
                // Null removes only the first pop-up reminder, if there is one. Any other reminder
                // types stay in the list.
                if (value == null)
                {
                    var shouldRemoveReminder = Reminders.FirstOrDefault(r => r.Type == ReminderType.Popup);
                    if (shouldRemoveReminder != null)
                    {
                        Reminders.Remove(shouldRemoveReminder);
                    }
                }
                else
                {
                    // A reminder of the wrong type is rejected rather than added. Without this
                    // check, e-mail and pop-up reminders could end up mixed under this accessor.
                    if (value.Type != ReminderType.Popup)
                        throw new ArgumentOutOfRangeException();

                    // When a pop-up reminder already exists, only its TimeBeforeStart is copied
                    // from value. The value instance itself is not stored, and its other members
                    // are ignored.
                    var targetReminder = Reminders.FirstOrDefault(r => r.Type == ReminderType.Popup);
                    if (targetReminder == null)
                        Reminders.Add(value);
                    else
                        targetReminder.TimeBeforeStart = value.TimeBeforeStart;
                }

                // This is raised for Reminders, not PopupReminder. It fires even when value was
                // null and nothing was removed.
                OnPropertyChanged(nameof(Reminders));
            }
        }

        /// <summary>
        /// Gets or sets the reminder which is notified by email
        /// </summary>
        public OpportunityReminder EmailReminder
        {
            // This mirrors PopupReminder for ReminderType.Email. Only the first e-mail reminder is
            // returned, or null if there is none.
            get
            {
                var reminder = Reminders.FirstOrDefault(r => r.Type == ReminderType.Email);
                return reminder;
            }
            set
            {
                // Null removes only the first e-mail reminder. Pop-up reminders are left alone.
                if (value == null)
                {
                    var shouldRemoveReminder = Reminders.FirstOrDefault(r => r.Type == ReminderType.Email);
                    if (shouldRemoveReminder != null)
                    {
                        Reminders.Remove(shouldRemoveReminder);
                    }
                }
                else
                {
                    // Passing a reminder of any type other than Email throws. This keeps the two
                    // accessors from writing into each other's entry.
                    if (value.Type != ReminderType.Email)
                        throw new ArgumentOutOfRangeException();

                    // An existing e-mail reminder keeps its identity. Only TimeBeforeStart is
                    // updated from value.
                    var targetReminder = Reminders.FirstOrDefault(r => r.Type == ReminderType.Email);
                    if (targetReminder == null)
                        Reminders.Add(value);
                    else
                        targetReminder.TimeBeforeStart = value.TimeBeforeStart;
                }

                // The notification is raised under nameof(Reminders) whether the list changed or
                // not.
                OnPropertyChanged(nameof(Reminders));
            }
        }
		/// <summary>
        /// Gets or sets the EmailId
        /// </summary>
        [DataMember]
        public Guid EmailId
        {
            get => m_emailId;            
            set => m_emailId = value;
        }

		/// <summary>
        /// Gets or sets the NoteId
        /// </summary>
        [DataMember]
        public Guid NoteId
        {
            get => m_noteId;            
            set => m_noteId = value;
        }

		/// <summary>
        /// Gets or sets the TaskId
        /// </summary>
        [DataMember]
        public Guid TaskId
        {
            get => m_taskId;            
            set => m_taskId = value;
        }

		/// <summary>
        /// Gets or sets the PhoneId
        /// </summary>
        [DataMember]
        public Guid PhoneId
        {
            get => m_phoneId;            
            set => m_phoneId = value;
        }
		
		/// <summary>
        /// Gets or sets the Shared to users
        /// </summary>
        [DataMember]
        public IList<Guid> SharedToUsers
        {
            get => m_sharedToUsers;            
            set => m_sharedToUsers = value;
        }

		/// <summary>
        /// Gets or sets the StageId
        /// </summary>
        [Field("StageId")]
        private Guid StageId
        {
            get => m_stageId;            
            set => m_stageId = value;
        }

		/// <summary>
        /// Gets or sets the TypeId
        /// </summary>
        [Field("TypeId")]
        private Guid TypeId
        {
            get => m_typeId;            
            set => m_typeId = value;
        }

		/// <summary>
        /// Gets or sets the CurrencyId
        /// </summary>
        [Field("CurrencyId")]
        private Guid CurrencyId
        {
            get => m_currencyId;            
            set => m_currencyId = value;
        }


        /// <summary>
        /// Gets the hash code of Opportunity object
        /// </summary>        
        public override int GetHashCode()
        {
            // The hash is seeded from the base entity's hash. Each step then folds one member into
            // the running result, so the order of these calls determines the final value.
            var result = base.GetHashCode();
            result = EquatableUtils.GetObjectHashCode(Name, result);
            result = EquatableUtils.GetObjectHashCode(Comment, result);
            result = EquatableUtils.GetObjectHashCode(ExpiryDate, result);
            result = EquatableUtils.GetObjectHashCode(FollowUpDate, result);
            result = EquatableUtils.GetObjectHashCode(Stage, result);
            result = EquatableUtils.GetObjectHashCode(Type, result);
            result = EquatableUtils.GetObjectHashCode(SaleAmount, result);
            result = EquatableUtils.GetObjectHashCode(Currency, result);
            result = EquatableUtils.GetObjectHashCode(Probability, result);
            result = EquatableUtils.GetObjectHashCode(Extension, result);
            result = EquatableUtils.GetObjectHashCode(Assignees, result);
            result = EquatableUtils.GetObjectHashCode(Reminders, result);
            result = EquatableUtils.GetObjectHashCode(Contacts, result);
            result = EquatableUtils.GetObjectHashCode(Companies, result);
            result = EquatableUtils.GetObjectHashCode(Projects, result);
            result = EquatableUtils.GetObjectHashCode(SharedToUsers, result);
            result = EquatableUtils.GetObjectHashCode(Trackings, result);
            result = EquatableUtils.GetObjectHashCode(IndexStatus, result);
            result = EquatableUtils.GetObjectHashCode(CustomField1, result);
            result = EquatableUtils.GetObjectHashCode(CustomField2, result);
            result = EquatableUtils.GetObjectHashCode(CustomField3, result);
            result = EquatableUtils.GetObjectHashCode(CustomField4, result);
            result = EquatableUtils.GetObjectHashCode(CustomField5, result);
            result = EquatableUtils.GetObjectHashCode(CustomField6, result);
            result = EquatableUtils.GetObjectHashCode(CustomField7, result);
            result = EquatableUtils.GetObjectHashCode(CustomField8, result);
            return result;
        }

        /// <summary>
        /// Checks if obj equals Opportunity
        /// </summary>
        /// <param name="other">Opportunity object to be compared</param>        
        public bool Equals(Opportunity other)
        {
            // The base comparison runs first. The member-by-member checks below stop at the first
            // member that differs.
            if (!base.Equals(other))
                return false;
            // Collections are compared through EquatableUtils.EqualTo, not by reference. Two
            // instances holding separately built lists can therefore still compare equal.
            return EquatableUtils.EqualTo(Name, other.Name)
                && EquatableUtils.EqualTo(Comment, other.Comment)
                && EquatableUtils.EqualTo(ExpiryDate, other.ExpiryDate)
                && EquatableUtils.EqualTo(FollowUpDate, other.FollowUpDate)
                && EquatableUtils.EqualTo(Stage, other.Stage)
                && EquatableUtils.EqualTo(Type, other.Type)
                && EquatableUtils.EqualTo(SaleAmount, other.SaleAmount)
                && EquatableUtils.EqualTo(Currency, other.Currency)
                && EquatableUtils.EqualTo(Probability, other.Probability)
                && EquatableUtils.EqualTo(Extension, other.Extension)
                && EquatableUtils.EqualTo(Assignees, other.Assignees)
                && EquatableUtils.EqualTo(Attachments, other.Attachments)
                    && EquatableUtils.EqualTo(Reminders, other.Reminders)
                    && EquatableUtils.EqualTo(Contacts, other.Contacts)
                    && EquatableUtils.EqualTo(Companies, other.Companies)
                    && EquatableUtils.EqualTo(Projects, other.Projects)
                    && EquatableUtils.EqualTo(SharedToUsers, other.SharedToUsers)
                && EquatableUtils.EqualTo(Trackings, other.Trackings)
                && EquatableUtils.EqualTo(IndexStatus, other.IndexStatus)
                && EquatableUtils.EqualTo(CustomField1, other.CustomField1)
                && EquatableUtils.EqualTo(CustomField2, other.CustomField2)
                && EquatableUtils.EqualTo(CustomField3, other.CustomField3)
                && EquatableUtils.EqualTo(CustomField4, other.CustomField4)
                && EquatableUtils.EqualTo(CustomField5, other.CustomField5)
                && EquatableUtils.EqualTo(CustomField6, other.CustomField6)
                && EquatableUtils.EqualTo(CustomField7, other.CustomField7)
                && EquatableUtils.EqualTo(CustomField8, other.CustomField8);
        }

        /// <summary>
        /// Checks if obj equals Opportunity
        /// </summary>
        /// <param name="obj">object to be compared</param>        
        public override bool Equals(object obj)
        {
            // Comparing an instance with itself returns true without running the member
            // comparisons.
            if (ReferenceEquals(obj, this))
                return true;

            if (ReferenceEquals(obj, null))
                return false;

            // The runtime types must match exactly. An instance of a derived type never equals an
            // Opportunity here, even when every member matches.
            if (obj.GetType() != GetType())
                return false;

            var item = (Opportunity)obj;
            return Equals(item);
        }

        /// <summary>
        /// Compare two Opportunity objects
        /// </summary>
        /// <param name="obj1">The compared Opportunity object</param>
        /// <param name="obj2">The comparing Opportunity object</param>
        public static bool operator ==(Opportunity obj1, Opportunity obj2)
        {
            // Two nulls, or the same reference, count as equal without calling Equals.
            if (ReferenceEquals(obj1, obj2))
                return true;

            // A null on only one side returns false before Equals runs, so Equals never sees a
            // null argument from this operator.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Compare two Opportunity objects
        /// </summary>
        /// <param name="obj1">The compared Opportunity object</param>
        /// <param name="obj2">The comparing Opportunity object</param>
        public static bool operator !=(Opportunity obj1, Opportunity obj2)
        {
            // Inequality is always the exact negation of the matching == overload.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Compare two Opportunity objects
        /// </summary>
        /// <param name="obj1">The compared Opportunity object</param>
        /// <param name="obj2">The comparing Opportunity object</param>
        public static bool operator ==(Opportunity obj1, object obj2)
        {
            // This overload lets an Opportunity be compared with an object-typed value. It routes
            // to Equals(object), so the exact-type check applies.
            if (ReferenceEquals(obj1, obj2))
                return true;

            // A null on either side returns false, unless both are null, which the previous check
            // already handled.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // obj2 is typed as object, so this calls the Equals(object) override rather than
            // Equals(Opportunity).
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Compare two Opportunity objects
        /// </summary>
        /// <param name="obj1">The compared Opportunity object</param>
        /// <param name="obj2">The comparing Opportunity object</param>
        public static bool operator !=(Opportunity obj1, object obj2)
        {
            // This negates the (Opportunity, object) == overload.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Compare two Opportunity objects
        /// </summary>
        /// <param name="obj1">The compared Opportunity object</param>
        /// <param name="obj2">The comparing Opportunity object</param>
        public static bool operator ==(object obj1, Opportunity obj2)
        {
            // This covers comparisons with the Opportunity on the right-hand side. The result is
            // the same as with the operands swapped.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // The call is made on obj2, the side known to be an Opportunity. This applies the same
            // exact-type check as Equals(object).
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Compare two Opportunity objects
        /// </summary>
        /// <param name="obj1">The compared Opportunity object</param>
        /// <param name="obj2">The comparing Opportunity object</param>
        public static bool operator !=(object obj1, Opportunity obj2)
        {
            // This negates the (object, Opportunity) == overload.
            return !(obj1 == obj2);
        }

        // Fields		
        private string m_name;
        private string m_comment;
        private DateTime? m_expiryDate;
        private DateTime? m_followUpDate;
        private OpportunityStage m_stage;
        private OpportunityType m_type;
        private decimal m_saleAmount;
        private Currency m_currency;
        private int m_probability;
        private string m_customField1;
        private string m_customField2;
        private string m_customField3;
        private string m_customField4;
        private string m_customField5;
        private string m_customField6;
        private string m_customField7;
        private string m_customField8;
        private IList<OpportunityTracking> m_trackings;        
        private IList<OpportunityAttachment> m_attachments;        
        private OpportunityExtension m_extension;
        private IList<OpportunityAssignee> m_assignees;        
        private IList<OpportunityReminder> m_reminders;        
        private IList<EntityView> m_contacts;
        private IList<EntityView> m_companies;
        private IList<EntityView> m_projects;
        private IList<EntityView> m_calendars;
        private IList<EntityView> m_documents;
        private IList<EntityView> m_emails;
        private IList<EntityView> m_notes;
        private IList<EntityView> m_tasks;
        private IList<EntityView> m_invoices;
        private IList<EntityView> m_phones;
        private IndexStatus m_indexStatus;
        private Guid m_emailId;
        private Guid m_noteId;
        private Guid m_taskId;
        private Guid m_phoneId;
        private IList<Guid> m_sharedToUsers;
        private Guid m_stageId;
        private Guid m_typeId;
        private Guid m_currencyId;
    }
}
