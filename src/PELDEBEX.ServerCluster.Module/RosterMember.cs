namespace PELDEBEX.ServerCluster.Module
{
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Property;
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using PELDEBEX.Utils.Common;

    /// <summary>
    /// Represents Roster Member.
    /// </summary>
    [System.Serializable]
    [DataContract]
    [Item("RosterMember", false, new string[] { })]
    public class RosterMember : EntityBase, IEquatable<RosterMember>, IIndex
    {
        #region Fields

        private string title;
        private string firstName;
        private string middleName;
        private string lastName;
        private string companyName;
        private string companyDisplayName;
        private IList<PostAddress> postAddresses;
        private string comments;
        private Guid entityId;
        private Guid rosterId;
        private IList<PostAddress> candidatePostAddresses;
        private IndexStatus indexStatus;
        private bool showCompanyInPrintLabel;
        private readonly EntityType entityType = EntityType.RosterMember;
        // This is never assigned beyond null, so FullName returns null unless a derived type
        // overrides it.
        private readonly string fullName = null;

        // This holds the persisted "EntityType" field. It is separate from the readonly entityType
        // that the EntityType property returns.
        [Field("EntityType")]
        private string m_entityType;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the RosterMember class.
        /// </summary>
        public RosterMember()
        {
            // Both address lists start empty rather than null, because Equals calls IsListEqual on
            // them and GetHashCode calls GetListHashCode on them.
            this.PostAddresses = new List<PostAddress>();
            this.CandidatePostAddresses = new List<PostAddress>();
            // Company is shown on print labels by default. Callers have to clear this flag to
            // leave it off.
            this.ShowCompanyInPrintLabel = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        [Field("Title")]
        [DataMember]
        public string Title
        {
            get => this.title;
            set { this.title = value; }
        }

        /// <summary>
        /// Gets or sets the first name of Roster Member.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        [Field("FirstName")]
        [DataMember]
        public string FirstName
        {
            get => this.firstName;
            set { this.firstName = value; }
        }

        /// <summary>
        /// Gets or sets the middle name of Roster Member.
        /// </summary>
        /// <value>
        /// The Middle name.
        /// </value>
        [DataMember]
        [Field("MiddleName")]
        public string MiddleName
        {
            get => this.middleName;
            set { this.middleName = value; }
        }

        /// <summary>
        /// Gets or sets the lastName of Roster Member.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        [DataMember]
        [Field("LastName")]
        public string LastName
        {
            get => this.lastName;
            set { this.lastName = value; }
        }

        /// <summary>
        /// Gets or sets the Company Name of this company.
        /// </summary>
        /// <value>
        /// The company name.
        /// </value>
        [Field("CompanyName")]
        [DataMember]
        public string CompanyName
        {
            get => this.companyName;
            set { this.companyName = value; }
        }

        /// <summary>
        /// Gets or sets the company display name to be printed on envelope.
        /// </summary>
        /// <value>
        /// The company display name.
        /// </value>
        [Field("CompanyDisplayName")]
        [DataMember]
        public string CompanyDisplayName
        {
            get => this.companyDisplayName;
            set { this.companyDisplayName = value; }
        }

        /// <summary>
        /// Gets a list of post addresses associated with the
        /// roster member.
        /// </summary>
        /// <value>
        /// The post addresses.
        /// </value>
        [DataMember]
        public IList<PostAddress> PostAddresses
        {
            get => this.postAddresses;
            set { this.postAddresses = value; }
        }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        [DataMember]
        [Field("Comments")]
        public string Comments
        {
            get => this.comments;
            set { this.comments = value; }
        }

        /// <summary>
        /// Gets or sets the entity id.
        /// </summary>
        /// <value>
        /// The entity id.
        /// </value>
        [DataMember]
        [Field("EntityId")]
        public Guid EntityId
        {
            get => this.entityId;
            set { this.entityId = value; }
        }

        /// <summary>
        /// Gets or sets the roster id.
        /// </summary>
        /// <value>
        /// The roster id.
        /// </value>
        [Field("RosterId")]
        [DataMember]
        public Guid RosterId
        {
            get => this.rosterId;
            set { this.rosterId = value; }
        }

        /// <summary>
        /// Gets or sets candidate post addresses list
        /// </summary>
        /// <value>
        /// The candidate post addresses.
        /// </value>
        [DataMember]
        public IList<PostAddress> CandidatePostAddresses
        {
            get => this.candidatePostAddresses;
            set { this.candidatePostAddresses = value; }
        }
        
        /// <summary>
        /// Gets or sets IndexStatus
        /// </summary>
        /// <value>IndexStatus</value>
        [DataMember]
        public IndexStatus IndexStatus
        {
            get => this.indexStatus;
            set { this.indexStatus = value; }
        }

        /// <summary>
        /// Gets or sets whether to show company in print label
        /// </summary>
        /// <value>showCompanyInPrintLabel</value>
        [DataMember]
        [Field("ShowCompanyInPrintLabel")]
        public bool ShowCompanyInPrintLabel
        {
            get => this.showCompanyInPrintLabel;
            set { this.showCompanyInPrintLabel = value; }
        }

        /// <summary>
        /// Gets the entity type.
        /// </summary>
        /// <returns>entity type.</returns>
        [DataMember]
        public virtual EntityType EntityType => this.entityType;

        /// <summary>
        /// Get or Sets the Full name for the Roster Member.
        /// </summary>
        /// <value>Full name of the Roster member.</value>
        [DataMember]
        public virtual string FullName => this.fullName;

        #endregion
        #region IEquatable

        /// <inheritdoc />
        public bool Equals(RosterMember other)
        {
            // The base comparison runs first. If it fails, the field checks below are skipped.
            if (!base.Equals(other))
            {
                return false;
            }

            // Every field that GetHashCode mixes in is compared here, so equal members hash
            // equally. A field added to one method must be added to the other.
            return this.Title == other.Title &&
                   this.FirstName == other.FirstName &&
                   this.LastName == other.LastName &&
                   this.MiddleName == other.MiddleName &&
                   this.CompanyName == other.CompanyName &&
                   this.CompanyDisplayName == other.CompanyDisplayName &&
                   PostAddresses.IsListEqual(other.PostAddresses) &&
                   this.Comments == other.Comments &&
                   this.CandidatePostAddresses.IsListEqual(other.CandidatePostAddresses) &&
                   this.EntityId == other.EntityId &&
                   this.RosterId == other.RosterId &&
                   this.IndexStatus == other.IndexStatus &&
                   this.ShowCompanyInPrintLabel == other.ShowCompanyInPrintLabel;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // An exact type match is required, so a derived instance never equals a base
            // RosterMember even when all shared fields agree.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            RosterMember o = (RosterMember)obj;
            return this.Equals(o);
        }

        /// <inheritdoc />
        public static bool operator ==(RosterMember obj1, RosterMember obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Null is handled here before Equals is reached, so Equals never receives a null from
            // these operators.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <inheritdoc />
        public static bool operator !=(RosterMember obj1, RosterMember obj2)
        {
            return !(obj1 == obj2);
        }

        /// <inheritdoc />
        public static bool operator ==(RosterMember obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // With an object on the right, the call goes to Equals(object), which also rejects any
            // type that is not exactly this one.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <inheritdoc />
        public static bool operator !=(RosterMember obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <inheritdoc />
        public static bool operator ==(object obj1, RosterMember obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // The call goes through the RosterMember side because obj1 may be any type.
            return obj2.Equals(obj1);
        }

        /// <inheritdoc />
        public static bool operator !=(object obj1, RosterMember obj2)
        {
            return !(obj1 == obj2);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Each step multiplies by 397 and XORs in the next field, so field order changes the
            // result. Overflow wraps silently in the default unchecked context.
            return
                ((((((((((((base.GetHashCode() * 397
                ^ this.Title.GetObjectHashCode()) * 397
                ^ this.FirstName.GetObjectHashCode()) * 397
                ^ this.LastName.GetObjectHashCode()) * 397
                ^ this.MiddleName.GetObjectHashCode()) * 397
                ^ this.CompanyName.GetObjectHashCode()) * 397
                ^ this.CompanyDisplayName.GetObjectHashCode()) * 397
                ^ this.PostAddresses.GetListHashCode()) * 397
                ^ this.Comments.GetObjectHashCode()) * 397
                ^ this.EntityId.GetHashCode()) * 397
                ^ this.RosterId.GetHashCode()) * 397
                ^ this.CandidatePostAddresses.GetListHashCode()) * 397
                ^ this.IndexStatus.GetHashCode()) * 397
                ^ this.ShowCompanyInPrintLabel.GetHashCode();
        }
        #endregion
    }
}
