/*
 * Task is a serializable record with scalar fields, assignees, attachments, trackings, reminders
 * and lists of linked entity views. Scalar properties store their values through the base class's
 * SetValue, passing the property name. The collection properties are plain getters and setters
 * over lists that the constructor creates. Two read-only views merge the linked lists into groups,
 * and two reminder properties give typed access to the single Reminders list. Equality compares
 * every stored field and list, and GetHashCode folds the same members in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Represent Task object with properties, attribute and all methods
    /// </summary>
    [Serializable]
    [Item("Task", false)]
    [DataContract]
    public class Task : EntityBase, IEquatable<Task>, IIndex, IOwnerItem, IAttachments<TaskAttachment>, IRelatedEntities, IAssignees<TaskAssignee>, ISharedToUsers
    {
        #region Constructor
        public Task()
        {
            // Every list starts empty, so RelatedEntities, RelatedItems and the reminder
            // properties can enumerate a new Task without null checks. These defaults apply only
            // to objects built with new, because DataContract deserialization does not run
            // constructors; list members then come from the serialized data.
            Assignees = new List<TaskAssignee>();
            Attachments = new List<TaskAttachment>();
            Trackings = new List<TaskTracking>();
            Reminders = new List<TaskReminder>();

            Contacts = new List<EntityView>();
            Companies = new List<EntityView>();
            Projects = new List<EntityView>();
            Calendars = new List<EntityView>();
            Documents = new List<EntityView>();
            Emails = new List<EntityView>();
            Notes = new List<EntityView>();
            Opportunities = new List<EntityView>();
            Invoices = new List<EntityView>();
            Phones = new List<EntityView>();
            SharedToUsers = new List<Guid>();

            // Extension is compared in Equals and hashed in GetHashCode, so a fresh Task always
            // carries an instance rather than null.
            this.Extension = new TaskExtension();
        }
        #endregion

        #region Private variables
        /// <summary>
        /// Backing fields for the properties that write through SetValue; they are read directly by
        /// the getters below.
        /// </summary>
        private string m_subject;
        private string m_description;
        private DateTime m_startDate;
        private DateTime m_endDate;
        /// <summary>
        /// Stored as decimal with no range check in this class; any bounds are up to callers or
        /// SetValue.
        /// </summary>
        private decimal m_percentComplete;
        private TaskStatus m_status;
        private TaskPriority m_priority;
        private TaskType m_type;
        private string m_customField1;
        private string m_customField2;
        private string m_customField3;

        /// <summary>
        /// These collection fields are assigned directly by their setters, so replacing a list
        /// bypasses SetValue and no property name is passed anywhere.
        /// </summary>
        private TaskExtension m_extension;
        private IList<TaskAssignee> m_assignees;
        private IList<TaskAttachment> m_attachments;
        private IList<TaskTracking> m_trackings;
        private IList<TaskReminder> m_reminders;

        private IList<EntityView> m_contacts;
        private IList<EntityView> m_companies;
        private IList<EntityView> m_projects;
        private IList<EntityView> m_calendars;
        private IList<EntityView> m_documents;
        private IList<EntityView> m_emails;
        private IList<EntityView> m_notes;
        private IList<EntityView> m_opportunities;
        private IList<EntityView> m_invoices;
        private IList<EntityView> m_phones;

        /// <summary>
        /// These four ids are auto-properties outside SetValue, yet Equals and GetHashCode still
        /// include each of them.
        /// </summary>
        [DataMember]
        public Guid OpportunityId { get; set; }
        [DataMember]
        public Guid NoteId { get; set; }
        [DataMember]
        public Guid PhoneId { get; set; }
        [DataMember]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Created empty in the constructor; Equals compares it with EquatableUtils.IsListEqual
        /// like the other lists.
        /// </summary>
        [DataMember]
        public IList<Guid> SharedToUsers { get; set; }
        [DataMember]
        public IndexStatus IndexStatus { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// The string given to SetValue must match the property name; renaming the property without
        /// updating it would pass a stale name to the base class.
        /// </summary>
        [Field("Subject")]
        [DataMember]
        public string Subject
        {
            get { return m_subject; }
            set { SetValue(ref m_subject, value, "Subject"); }
        }
        [Field("Description")]
        [DataMember]
        public string Description
        {
            get { return m_description; }
            set { SetValue(ref m_description, value, "Description"); }
        }
        /// <summary>
        /// A DateTime compared with == in Equals, so two dates match only when their tick values
        /// are equal.
        /// </summary>
        [Field("StartDate")]
        [DataMember]
        public DateTime StartDate
        {
            get { return m_startDate; }
            set { SetValue(ref m_startDate, value, "StartDate"); }
        }
        [Field("EndDate")]
        [DataMember]
        public DateTime EndDate
        {
            get { return m_endDate; }
            set { SetValue(ref m_endDate, value, "EndDate"); }
        }
        [Field("PercentComplete")]
        [DataMember]
        public decimal PercentComplete
        {
            get { return m_percentComplete; }
            set { SetValue(ref m_percentComplete, value, "PercentComplete"); }
        }
        /// <summary>
        /// Status, Priority and Type write through SetValue but carry no Field attribute; the
        /// attributed StatusId, PriorityId and TypeId below are separate members.
        /// </summary>
        [DataMember]
        public TaskStatus Status
        {
            get { return m_status; }
            set { SetValue(ref m_status, value, "Status"); }
        }
        [DataMember]
        public TaskPriority Priority
        {
            get { return m_priority; }
            set { SetValue(ref m_priority, value, "Priority"); }
        }
        [DataMember]
        public TaskType Type
        {
            get { return m_type; }
            set { SetValue(ref m_type, value, "Type"); }
        }
        [Field("CustomField1")]
        [DataMember]
        public string CustomField1
        {
            get { return m_customField1; }
            set { SetValue(ref m_customField1, value, "CustomField1"); }
        }
        [Field("CustomField2")]
        [DataMember]
        public string CustomField2
        {
            get { return m_customField2; }
            set { SetValue(ref m_customField2, value, "CustomField2"); }
        }
        [Field("CustomField3")]
        [DataMember]
        public string CustomField3
        {
            get { return m_customField3; }
            set { SetValue(ref m_customField3, value, "CustomField3"); }
        }
        /// <summary>
        /// Extension, like the lists, is stored by plain assignment, so a null set here reaches
        /// Equals and GetHashCode unchanged.
        /// </summary>
        [DataMember]
        public TaskExtension Extension
        {
            get { return m_extension; }
            set { m_extension = value; }
        }
        [DataMember]
        public IList<TaskAssignee> Assignees
        {
            get { return m_assignees; }
            set { m_assignees = value; }
        }
        [DataMember]
        public IList<TaskAttachment> Attachments
        {
            get { return m_attachments; }
            set { m_attachments = value; }
        }
        [DataMember]
        public IList<TaskTracking> Trackings
        {
            get { return m_trackings; }
            set { m_trackings = value; }
        }
        [DataMember]
        public IList<TaskReminder> Reminders
        {
            get { return m_reminders; }
            set { m_reminders = value; }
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
        [DataMember]
        public IList<EntityView> Projects
        {
            get { return m_projects; }
            set { m_projects = value; }
        }
        /// <summary>
        /// An iterator that walks Contacts, Companies and Projects in that order on each
        /// enumeration. It reads the lists lazily, so items added after this property is read but
        /// before enumeration still appear, and a null list throws only once enumeration reaches
        /// it.
        /// </summary>
        public IEnumerable<EntityView> RelatedEntities
        {
            get
            {
                foreach (var e in Contacts)
                {
                    yield return e;
                }
                foreach (var e in Companies)
                {
                    yield return e;
                }
                foreach (var e in Projects)
                {
                    yield return e;
                }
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
        public IList<EntityView> Invoices
        {
            get { return m_invoices; }
            set { m_invoices = value; }
        }
        [DataMember]
        public IList<EntityView> Phones
        {
            get { return m_phones; }
            set { m_phones = value; }
        }

        /// <summary>
        /// Unlike RelatedEntities, this builds a new list on every read, a snapshot in the order
        /// Calendars, Documents, Emails, Notes, Opportunities, Invoices, Phones. Adding to the
        /// returned list does not change the task, and AddRange throws if any of the seven lists is
        /// null.
        /// </summary>
        public IList<EntityView> RelatedItems
        {
            get
            {
                var retval = new List<EntityView>();
                retval.AddRange(Calendars);
                retval.AddRange(Documents);
                retval.AddRange(Emails);
                retval.AddRange(Notes);
                retval.AddRange(Opportunities);
                retval.AddRange(Invoices);
                retval.AddRange(Phones);
                return retval;
            }
        }

        /// <summary>
        /// Returns the first reminder whose Type is Popup, or null when there is none. If the list
        /// holds several Popup reminders, only the first is visible here.
        /// </summary>
        public TaskReminder PopupReminder
        {
            get
            {
                return this.Reminders.FirstOrDefault(r => r.Type == ReminderType.Popup);
            }
            set
            {
                // Setting null removes only the first Popup reminder found; any later Popup
                // entries remain in Reminders.
                if (value == null)
                {
                    var reminder = this.Reminders.FirstOrDefault(r => r.Type == ReminderType.Popup);
                    if (reminder != null)
                    {
                        this.Reminders.Remove(reminder);
                    }
                }
                else
                {
                    // A reminder of another type is rejected, so this property cannot add an Email
                    // reminder into the list by mistake.
                    if (value.Type != ReminderType.Popup)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    // When a Popup reminder already exists, the passed object is not stored; only
                    // its TimeBeforeStart is copied onto the existing one. For example, setting a
                    // new reminder with 15 minutes on a task that holds one with 30 leaves the
                    // same object in the list, now with 15.
                    TaskReminder originalReminder = this.Reminders.FirstOrDefault(r => r.Type == ReminderType.Popup);
                    if (originalReminder == null)
                    {
                        this.Reminders.Add(value);
                    }
                    else
                    {
                        originalReminder.TimeBeforeStart = value.TimeBeforeStart;
                    }
                }
                // Raised on every path that does not throw, including when null is set and no
                // Popup reminder existed, so listeners may get a notice with no change.
                OnPropertyChanged("PopupReminder");
            }
        }

        /// <summary>
        /// Mirrors PopupReminder for Email reminders over the same Reminders list; both properties
        /// share that list, so each touches only entries of its own type.
        /// </summary>
        public TaskReminder EmailReminder
        {
            get
            {
                return this.Reminders.FirstOrDefault(r => r.Type == ReminderType.Email);
            }
            set
            {
                // Null removes the first Email reminder, if any; other Email entries and all Popup
                // entries are left alone.
                if (value == null)
                {
                    var reminder = this.Reminders.FirstOrDefault(r => r.Type == ReminderType.Email);
                    if (reminder != null)
                    {
                        this.Reminders.Remove(reminder);
                    }
                }
                else
                {
                    if (value.Type != ReminderType.Email)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    // An existing Email reminder keeps its identity and receives only
                    // TimeBeforeStart from the value; other fields of the value are ignored.
                    TaskReminder originalReminder = this.Reminders.FirstOrDefault(r => r.Type == ReminderType.Email);
                    if (originalReminder == null)
                    {
                        this.Reminders.Add(value);
                    }
                    else
                    {
                        originalReminder.TimeBeforeStart = value.TimeBeforeStart;
                    }
                }
                // Raised even when the list did not change, mirroring the Popup setter.
                OnPropertyChanged("EmailReminder");
            }
        }

        /// <summary>
        /// These private ids are marked with Field attributes but are not read anywhere in this
        /// class and take no part in Equals or GetHashCode.
        /// </summary>
        [Field("StatusId")]
        private Guid StatusId { get; set; }

        [Field("PriorityId")]
        private Guid PriorityId { get; set; }

        [Field("TypeId")]
        private Guid TypeId { get; set; }
        #endregion

        #region Public methods
        #region IEquatable
        /// <summary>
        /// Checks whether this instance is equal to the given task
        /// </summary>
        /// <returns>True if the given instance is equal to this instance; false otherwise.</returns>
        public bool Equals(Task other)
        {
            // The base comparison runs first; if it fails, none of the Task fields are compared.
            if (!base.Equals((EntityBase)other))
            {
                return false;
            }
            // Every term must hold, and && stops at the first mismatch. Extension is cast to
            // ObjectExtension so that type's == operator decides the match instead of a reference
            // test. Lists go through EquatableUtils.IsListEqual, and the same members are folded
            // into GetHashCode, so adding a field here means adding it there too.
            return Subject == other.Subject &&
                Description == other.Description &&
                StartDate == other.StartDate &&
                EndDate == other.EndDate &&
                PercentComplete == other.PercentComplete &&
                Status == other.Status &&
                Priority == other.Priority &&
                Type == other.Type &&
                (PELDEBEX.ServerCluster.Extension.ObjectExtension)Extension == (PELDEBEX.ServerCluster.Extension.ObjectExtension)other.Extension &&
                EquatableUtils.IsListEqual(Assignees, other.Assignees) &&
                EquatableUtils.IsListEqual(Attachments, other.Attachments) &&
                EquatableUtils.IsListEqual(Trackings, other.Trackings) &&
                EquatableUtils.IsListEqual(Reminders, other.Reminders) &&
                EquatableUtils.IsListEqual(Contacts, other.Contacts) &&
                EquatableUtils.IsListEqual(Companies, other.Companies) &&
                EquatableUtils.IsListEqual(Projects, other.Projects) &&
                OpportunityId == other.OpportunityId &&
                NoteId == other.NoteId &&
                PhoneId == other.PhoneId &&
                DocumentId == other.DocumentId &&
                EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers) &&
                IndexStatus == other.IndexStatus &&
                CustomField1 == other.CustomField1 &&
                CustomField2 == other.CustomField2 &&
                CustomField3 == other.CustomField3
                ;
        }

        /// <summary>
        /// The exact-type test makes a Task never equal an instance of a subclass, even with the
        /// same field values, before the cast to Task is made.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;
            return Equals((Task)obj);
        }

        /// <summary>
        /// Compares this object and the given object for equality.
        /// </summary>
        /// <param name="obj1">The first Task object to compare.</param>
        /// <param name="obj2">The second Task object to compare.</param>
        /// <returns>True if this object is equal to the given object; false otherwise.</returns>
        public static bool operator ==(Task obj1, Task obj2)
        {
            // Reference equality handles two nulls as equal and skips field comparison when both
            // sides are the same instance.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Reached only when the references differ, so exactly one null here means not equal.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // Dispatches to Equals(Task) because obj2 is typed Task.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Compares this object and the given object for inequality.
        /// </summary>
        /// <param name="obj1">The first Task object to compare.</param>
        /// <param name="obj2">The second Task object to compare.</param>
        /// <returns>True if  this instance is not equal to the given instance; false otherwise.</returns>
        public static bool operator !=(Task obj1, Task obj2)
        {
            // Defined through == so the two operators always give opposite answers.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Compares this object and the given object for equality.
        /// </summary>
        /// <param name="obj1">The first Task object to compare.</param>
        /// <param name="obj2">The second object to compare.</param>
        /// <returns>True if this object is equal to the given object; false otherwise.</returns>
        public static bool operator ==(Task obj1, object obj2)
        {
            // This overload serves comparisons with an object-typed operand; the two-null and
            // same-instance cases return true here.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // obj2 is typed object, so this calls Equals(object), whose type check returns false
            // for anything that is not exactly the same Task type.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Compares this object and the given object for inequality.
        /// </summary>
        /// <param name="obj1">The first Task object to compare.</param>
        /// <param name="obj2">The second object to compare.</param>
        /// <returns>True if  this instance is not equal to the given instance; false otherwise.</returns>
        public static bool operator !=(Task obj1, object obj2)
        {
            // Negates the matching == overload with the same operand types.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Compares this object and the given object for equality.
        /// </summary>
        /// <param name="obj1">The first object to compare.</param>
        /// <param name="obj2">The second Task object to compare.</param>
        /// <returns>True if this object is equal to the given object; false otherwise.</returns>
        public static bool operator ==(object obj1, Task obj2)
        {
            // Same shortcuts as the other overloads, with the Task operand on the right.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The call is made on obj2, the operand known to be a Task, so Task's Equals(object)
            // and its type check decide the result regardless of obj1's type.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Compares this object and the given object for inequality.
        /// </summary>
        /// <param name="obj1">The first object to compare.</param>
        /// <param name="obj2">The second Task object to compare.</param>
        /// <returns>True if  this instance is not equal to the given instance; false otherwise.</returns>
        public static bool operator !=(object obj1, Task obj2)
        {
            // Negates the (object, Task) == overload.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Customized hashcode.
        /// </summary>
        /// <returns>Hashcode value.</returns>
        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs in the next member's hash, so
            // order matters. For example, with base hash h, Subject hash s and Description hash d,
            // the first steps give (h*397)^s, then ((h*397)^s)*397^d. Swapping two members would
            // change the result. Members match those compared in Equals, so equal tasks hash alike
            // as long as the EquatableUtils helpers agree with the comparisons used there.
            return ((((((((((((((((((((((((
                base.GetHashCode() * 397 ^
                EquatableUtils.GetObjectHashCode(Subject)) * 397 ^
                EquatableUtils.GetObjectHashCode(Description)) * 397 ^
                StartDate.GetHashCode()) * 397 ^
                EndDate.GetHashCode()) * 397 ^
                PercentComplete.GetHashCode()) * 397 ^
                EquatableUtils.GetObjectHashCode(Status)) * 397 ^
                EquatableUtils.GetObjectHashCode(Priority)) * 397 ^
                EquatableUtils.GetObjectHashCode(Type)) * 397 ^
                EquatableUtils.GetObjectHashCode(Extension)) * 397 ^
                EquatableUtils.GetListHashCode<TaskAssignee>(Assignees)) * 397 ^
                EquatableUtils.GetListHashCode<TaskAttachment>(Attachments)) * 397 ^
                EquatableUtils.GetListHashCode<TaskTracking>(Trackings)) * 397 ^
                EquatableUtils.GetListHashCode<TaskReminder>(Reminders)) * 397 ^
                EquatableUtils.GetListHashCode<EntityView>(Contacts)) * 397 ^
                EquatableUtils.GetListHashCode<EntityView>(Companies)) * 397 ^
                EquatableUtils.GetListHashCode<EntityView>(Projects)) * 397 ^
                OpportunityId.GetHashCode()) * 397 ^
                NoteId.GetHashCode()) * 397 ^
                PhoneId.GetHashCode()) * 397 ^
                DocumentId.GetHashCode()) * 397 ^
                EquatableUtils.GetListHashCode<Guid>(SharedToUsers)) * 397 ^
                IndexStatus.GetHashCode()) * 397 ^
                EquatableUtils.GetObjectHashCode(CustomField1)) * 397 ^
                EquatableUtils.GetObjectHashCode(CustomField2)) * 397 ^
                EquatableUtils.GetObjectHashCode(CustomField3);
        }
        #endregion
        #endregion
    }
}
