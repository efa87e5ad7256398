using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Class Phone
    /// </summary>
    /// <seealso cref="T:PELDEBEX.ServerCluster.Entity.EntityBase" />
    /// <seealso cref="T:System.IEquatable`1" />
    /// <seealso cref="T:PELDEBEX.ServerCluster.Entity.IIndex" />
    /// <seealso cref="T:PELDEBEX.ServerCluster.Object.IOwnerItem" />
    /// <seealso cref="T:PELDEBEX.ServerCluster.Object.IOwnerBase" />
    /// <seealso cref="T:PELDEBEX.ServerCluster.Entity.IRelatedEntities" />
    /// <seealso cref="T:PELDEBEX.ServerCluster.Object.ISharedToUsers" />
    [Item("Phone", false, new string[] { })]
    [DataContract]
    [Serializable]
    public class Phone : EntityBase, IEquatable<Phone>, IIndex, IOwnerItem, IRelatedEntities, ISharedToUsers
    {
        #region private fields

        private DateTime m_startTime;

        private int m_duration;

        private string m_callerName;

        private string m_callerNumber;

        private string m_calleeName;

        private string m_calleeNumber;

        private Guid m_recordingBinaryFileId;

        private Guid m_voicemailBinaryFileId;

        private PhoneStatus m_status;

        private bool m_isKnown;

        private IList<Guid> m_contactIds;

        private IList<Guid> m_companyIds;

        private IList<EntityView> m_calendars;

        private IList<EntityView> m_emails;

        private IList<EntityView> m_invoices;

        private IList<EntityView> m_notes;

        private IList<EntityView> m_tasks;

        private IList<EntityView> m_opportunities;

        private IList<Guid> m_sharedToUsers;

        private IndexStatus m_indexStatus;

        private string m_comment;

        private PhoneStage m_stage;

        #endregion

        #region public constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PELDEBEX.ServerCluster.Module.Phone" /> class.
        /// </summary>
        public Phone()
        {
            // Every collection starts as an empty list so that RelatedItems, RelatedEntities,
            // Equals and GetHashCode can enumerate them without null checks. Assigning null to any
            // of these properties later makes those members throw. DataContract deserialization
            // does not run this constructor, so a list missing from the payload stays null.
            this.Contacts = new List<EntityView>();
            this.Companies = new List<EntityView>();
            this.Projects = new List<EntityView>();
            this.ContactIds = new List<Guid>();
            this.CompanyIds = new List<Guid>();
            this.Calendars = new List<EntityView>();
            this.Emails = new List<EntityView>();
            this.Invoices = new List<EntityView>();
            this.Notes = new List<EntityView>();
            this.Tasks = new List<EntityView>();
            this.Opportunities = new List<EntityView>();
            this.SharedToUsers = new List<Guid>();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        [Field("StartTime")]
        [DataMember]
        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>The end time.</value>
        [Field("EndTime")]
        [DataMember]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        [DataMember]
        [Field("Duration")]
        public int Duration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }


        /// <summary>
        /// Gets or sets the source number.
        /// </summary>
        /// <value>The source number.</value>
        [Field("SourceNumber")]
        [DataMember]
        public string SourceNumber { get; set; }

        /// <summary>
        /// Gets or sets the name of the caller.
        /// </summary>
        /// <value>The name of the caller.</value>
        [DataMember]
        [Field("CallerName")]
        public string CallerName
        {
            get { return m_callerName; }
            set { m_callerName = value; }
        }

        /// <summary>
        /// Gets or sets the caller number.
        /// </summary>
        /// <value>The caller number.</value>
        [Field("CallerNumber")]
        [DataMember]
        public string CallerNumber
        {
            get { return m_callerNumber; }
            set { m_callerNumber = value; }
        }

        /// <summary>
        /// Gets or sets the destination number.
        /// </summary>
        /// <value>The destination number.</value>
        [Field("DestinationNumber")]
        [DataMember]
        public string DestinationNumber { get; set; }

        /// <summary>
        /// Gets or sets the name of the callee.
        /// </summary>
        /// <value>The name of the callee.</value>
        [DataMember]
        [Field("CalleeName")]
        public string CalleeName
        {
            get { return m_calleeName; }
            set { m_calleeName = value; }
        }

        /// <summary>
        /// Gets or sets the callee number.
        /// </summary>
        /// <value>The callee number.</value>
        [Field("CalleeNumber")]
        [DataMember]
        public string CalleeNumber
        {
            get { return m_calleeNumber; }
            set { m_calleeNumber = value; }
        }


        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [DataMember]
        [Field("Status", Type = typeof(PhoneStatus))]
        public PhoneStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }


        /// <summary>
        /// Gets or sets the recording binary file id.
        /// </summary>
        /// <value>The recording binary file id.</value>
        [DataMember]
        public Guid RecordingBinaryFileId
        {
            // Not marked with [Field], unlike the call details above, but it is still serialized
            // and compared.
            get
            {
                return m_recordingBinaryFileId;
            }
            set
            {
                m_recordingBinaryFileId = value;
            }
        }

        /// <summary>
        /// Gets or sets the voicemail binary file id.
        /// </summary>
        /// <value>The voicemail binary file id.</value>
        [DataMember]
        public Guid VoicemailBinaryFileId
        {
            get
            {
                return m_voicemailBinaryFileId;
            }
            set
            {
                m_voicemailBinaryFileId = value;
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance has recording.
        /// </summary>
        /// <value><c>true</c> if this instance has recording; otherwise, <c>false</c>.</value>
        public bool HasRecording => this.RecordingBinaryFileId != Guid.Empty;

        /// <summary>
        /// Gets a value indicating whether this instance has voicemail.
        /// </summary>
        /// <value><c>true</c> if this instance has voicemail; otherwise, <c>false</c>.</value>
        public bool HasVoicemail => this.VoicemailBinaryFileId != Guid.Empty;

        // This value is set independently and is not derived from Comment. It is also not marked
        // [DataMember], so it is not carried through DataContract serialization.
        public bool HasComment { get; set; }



        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        [Field("Direction", Type = typeof(ItemDirection))]
        [DataMember]
        public ItemDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is known.
        /// </summary>
        /// <value><c>true</c> if this instance is known; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool IsKnown
        {
            get { return m_isKnown; }
            set { m_isKnown = value; }
        }



        /// <summary>
        /// Gets or sets the contact ids.
        /// </summary>
        /// <value>The contact ids.</value>
        [DataMember]
        public IList<Guid> ContactIds
        {
            // Returns the stored list itself rather than a copy, so callers that mutate it change
            // this record's equality and hash.
            get { return m_contactIds; }
            set { m_contactIds = value; }
        }

        /// <summary>
        /// Gets or sets the company ids.
        /// </summary>
        /// <value>The company ids.</value>
        [DataMember]
        public IList<Guid> CompanyIds
        {
            get { return m_companyIds; }
            set { m_companyIds = value; }
        }

        /// <summary>
        /// Gets or sets the calendars.
        /// </summary>
        /// <value>The calendars.</value>
        [DataMember]
        public IList<EntityView> Calendars
        {
            get { return m_calendars; }
            set { m_calendars = value; }
        }

        /// <summary>
        /// Gets or sets the emails.
        /// </summary>
        /// <value>The emails.</value>
        [DataMember]
        public IList<EntityView> Emails
        {
            get { return m_emails; }
            set { m_emails = value; }
        }

        /// <summary>
        /// Gets or sets the invoices.
        /// </summary>
        /// <value>The invoices.</value>
        [DataMember]
        public IList<EntityView> Invoices
        {
            get { return m_invoices; }
            set { m_invoices = value; }
        }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        [DataMember]
        public IList<EntityView> Notes
        {
            get { return m_notes; }
            set { m_notes = value; }
        }

        /// <summary>
        /// Gets or sets the tasks.
        /// </summary>
        /// <value>The tasks.</value>
        [DataMember]
        public IList<EntityView> Tasks
        {
            get { return m_tasks; }
            set { m_tasks = value; }
        }

        /// <summary>
        /// Gets or sets the opportunities.
        /// </summary>
        /// <value>The opportunities.</value>
        [DataMember]
        public IList<EntityView> Opportunities
        {
            get { return m_opportunities; }
            set { m_opportunities = value; }
        }

        /// <summary>
        /// Gets the related items.
        /// </summary>
        /// <value>The related items.</value>
        public IList<EntityView> RelatedItems
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the result
                // never changes this record. The result is ordered as calendars, emails, invoices,
                // notes, opportunities, then tasks. AddRange throws if any of the six lists is
                // null.
                var result = new List<EntityView>();
                result.AddRange(this.Calendars);
                result.AddRange(this.Emails);
                result.AddRange(this.Invoices);
                result.AddRange(this.Notes);
                result.AddRange(this.Opportunities);
                result.AddRange(this.Tasks);

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the shared to users.
        /// </summary>
        /// <value>The shared to users.</value>
        [DataMember]
        public IList<Guid> SharedToUsers
        {
            // Returns the live list, so adding a user here changes equality and hash immediately.
            // A record already held in a hash set or used as a dictionary key would then sit under
            // a stale hash.
            get { return m_sharedToUsers; }
            set { m_sharedToUsers = value; }
        }

        /// <summary>
        /// Gets or sets the index status.
        /// </summary>
        /// <value>The index status.</value>
        [DataMember]
        public IndexStatus IndexStatus
        {
            get { return m_indexStatus; }
            set { m_indexStatus = value; }
        }


        #endregion

        #region public methods

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        [DataMember]
        public string Comment
        {
            get { return m_comment; }
            // Unlike most setters here, this one goes through the base class's SetValue rather
            // than writing the field directly.
            set { this.SetValue(ref m_comment, value, nameof(Comment)); }
        }

        // Stage is included in both Equals and GetHashCode, so changing it changes the record's
        // identity in hashed collections.
        [DataMember]
        public PhoneStage Stage
        {
            get { return m_stage; }
            // Stage goes through SetValue in the same way as Comment. It has no [Field] attribute,
            // unlike Status and Direction.
            set { this.SetValue(ref m_stage, value, nameof(Stage)); }
        }

        /// <summary>
        /// Gets or sets the associated entity.
        /// </summary>
        /// <value>The associated entity.</value>
        [DataMember]
        public EntityView AssociatedEntity { get; set; }

        /// <summary>
        /// Gets or sets the contacts.
        /// </summary>
        /// <value>The contacts.</value>
        [DataMember]
        public IList<EntityView> Contacts { get; set; }

        /// <summary>
        /// Gets or sets the companies.
        /// </summary>
        /// <value>The companies.</value>
        [DataMember]
        public IList<EntityView> Companies { get; set; }

        /// <summary>
        /// Gets or sets the projects.
        /// </summary>
        /// <value>The projects.</value>
        [DataMember]
        public IList<EntityView> Projects { get; set; }



        /// <summary>
        /// Gets the related entities.
        /// </summary>
        /// <value>The related entities.</value>
        public IEnumerable<EntityView> RelatedEntities
        {
            get
            {
                // This is an iterator, so the lists are read only when the caller enumerates, not
                // when the property is read. Changing Contacts, Companies or Projects while
                // enumerating makes List<T> throw. The items come back as contacts, then
                // companies, then projects.
                foreach (var entity in this.Contacts)
                {
                    yield return entity;
                }

                foreach (var entity in this.Companies)
                {
                    yield return entity;
                }

                foreach (var entity in this.Projects)
                {
                    yield return entity;
                }
            }
        }

        #endregion

        #region IEquatable<Phone> Members

        /// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(Phone other)
        {
            // The base comparison runs first and short-circuits, so records whose shared
            // EntityBase state differs are never compared field by field. A null other reaches
            // base.Equals before any member of other is read here.
            if (!base.Equals(other))
            {
                return false;
            }

            // Every list is compared with IsListEqual, so each of these lists must be non-null on
            // both records or the comparison cannot proceed. HasComment and AssociatedEntity take
            // no part in equality, so two records that differ only there compare equal.
            return this.StartTime == other.StartTime &&
                   this.EndTime == other.EndTime &&
                   this.Duration == other.Duration &&
                   this.SourceNumber == other.SourceNumber &&
                   this.CallerName == other.CallerName &&
                   this.CallerNumber == other.CallerNumber &&
                   this.DestinationNumber == other.DestinationNumber &&
                   this.CalleeName == other.CalleeName &&
                   this.CalleeNumber == other.CalleeNumber &&
                   this.Status == other.Status &&
                   this.RecordingBinaryFileId == other.RecordingBinaryFileId &&
                   this.VoicemailBinaryFileId == other.VoicemailBinaryFileId &&
                   this.Direction == other.Direction &&
                   this.IsKnown == other.IsKnown &&
                   this.ContactIds.IsListEqual(other.ContactIds) &&
                   this.CompanyIds.IsListEqual(other.CompanyIds) &&
                   this.SharedToUsers.IsListEqual(other.SharedToUsers) &&
                   this.IndexStatus == other.IndexStatus &&
                   this.Comment == other.Comment &&
                   this.Contacts.IsListEqual(other.Contacts) &&
                   this.Stage == other.Stage &&
                   this.Companies.IsListEqual(other.Companies) &&
                   this.Projects.IsListEqual(other.Projects) &&
                   this.Calendars.IsListEqual(other.Calendars) &&
                   this.Emails.IsListEqual(other.Emails) &&
                   this.Invoices.IsListEqual(other.Invoices) &&
                   this.Notes.IsListEqual(other.Notes) &&
                   this.Opportunities.IsListEqual(other.Opportunities) &&
                   this.Tasks.IsListEqual(other.Tasks);
        }

        #endregion

        #region overrides

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // The exact runtime type must match, so an instance of a derived type never equals a
            // plain Phone through this overload, even with identical fields.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var other = (Phone)obj;
            return this.Equals(other);
        }

        /// <summary>
        /// Implements the == (equality) operator.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(Phone obj1, Phone obj2)
        {
            // A single ReferenceEquals check covers both the same instance and the case where both
            // operands are null, so null == null is true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Exactly one operand is null here, so the records cannot be equal and no Equals call
            // is made on a null reference.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Implements the != (inequality) operator.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(Phone obj1, Phone obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Implements the == (equality) operator.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(Phone obj1, object obj2)
        {
            // This overload lets a Phone be compared with an operand typed as object. Both-null
            // and same-instance cases are settled by reference before any Equals call.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // This resolves to Equals(object), so a non-Phone or derived-type operand yields false
            // instead of a cast failure.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Implements the != (inequality) operator.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(Phone obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Implements the == (equality) operator.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(object obj1, Phone obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // The call goes through obj2 because obj2 is the operand known to be a Phone and is
            // non-null at this point. obj1 then dispatches to Equals(object), which applies the
            // exact-type check.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Implements the != (inequality) operator.
        /// </summary>
        /// <param name="obj1">The obj1.</param>
        /// <param name="obj2">The obj2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(object obj1, Phone obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode" /> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object" />.</returns>
        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs in the next member's hash.
            // For example, with a base hash of 1 and a StartTime hash of 5, the first step gives
            // (1 * 397) ^ 5 = 402, and that result is multiplied by 397 again before EndTime is
            // mixed in. The products overflow quickly and wrap in the default unchecked context
            // rather than throwing. The members folded in here must stay in step with those
            // compared in Equals, so that records that compare equal also hash equal.
            return ((((((((((((((((((((((((((((((((((base.GetHashCode() * 397 ^
                                                     this.StartTime.GetHashCode()) * 397 ^
                                                    this.EndTime.GetHashCode()) * 397 ^
                                                   this.Duration.GetHashCode()) * 397 ^
                                                  this.SourceNumber.GetObjectHashCode()) * 397 ^
                                                 this.CallerName.GetObjectHashCode()) * 397 ^
                                                this.CallerNumber.GetObjectHashCode()) * 397 ^
                                               this.DestinationNumber.GetObjectHashCode()) * 397 ^
                                              this.CalleeName.GetObjectHashCode()) * 397 ^
                                             this.CalleeNumber.GetObjectHashCode()) * 397 ^
                                            this.Status.GetHashCode()) * 397 ^
                                           this.RecordingBinaryFileId.GetHashCode()) * 397 ^
                                          this.VoicemailBinaryFileId.GetHashCode()) * 397 ^
                                         this.Direction.GetHashCode()) * 397 ^
                                        this.IsKnown.GetHashCode()) * 397 ^
                                       this.ContactIds.GetListHashCode()) * 397 ^
                                      this.CompanyIds.GetListHashCode()) * 397 ^
                                     this.Calendars.GetListHashCode()) * 397 ^
                                    this.Emails.GetListHashCode()) * 397 ^
                                   this.Invoices.GetListHashCode()) * 397 ^
                                  this.Notes.GetListHashCode()) * 397 ^
                                 this.Tasks.GetListHashCode()) * 397 ^
                                this.Opportunities.GetListHashCode()) * 397 ^
                               this.SharedToUsers.GetListHashCode()) * 397 ^
                              this.IndexStatus.GetHashCode()) * 397 ^
                             this.Comment.GetObjectHashCode()) * 397 ^
                            this.Stage.GetObjectHashCode()) * 397 ^
                           this.Contacts.GetListHashCode()) * 397 ^
                          this.Companies.GetListHashCode()) * 397 ^
                         this.Projects.GetListHashCode()) * 397 ^
                        this.Calendars.GetListHashCode()) * 397 ^
                       this.Emails.GetListHashCode()) * 397 ^
                      this.Invoices.GetListHashCode()) * 397 ^
                     this.Notes.GetListHashCode()) * 397 ^
                    this.Opportunities.GetListHashCode()) * 397 ^
                   this.Tasks.GetListHashCode();
        }

        #endregion
    }
}
