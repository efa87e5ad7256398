namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Represents Gathering ListView.
    /// </summary>
    /// <seealso cref="PELDEBEX.ServerCluster.Entity.EntityListView" />
    [System.Serializable]
    [DataContract]
    public class GatheringListView : EntityListView
    {
        #region Private Fields

        private string m_name;
        private DateTime m_date;
        private string m_venue;
        private string m_description;
        private Guid? m_rosterId;
        private IList<Guid> m_sharedToUsers;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GatheringListView"/> class.
        /// </summary>
        public GatheringListView() : base()
        {
            // The shared-user list starts empty rather than null for list views created without a
            // gathering.
            this.m_sharedToUsers = new List<Guid>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GatheringListView"/> class.
        /// </summary>
        public GatheringListView(Gathering gathering) : base(gathering)
        {
            // The gathering argument must not be null, because its members are read without a null
            // check.
            this.m_name = gathering.Name;
            this.m_date = gathering.Date;
            this.m_venue = gathering.Venue;
            this.m_description = gathering.Description;
            // When the gathering has no roster, RosterId becomes null instead of throwing.
            this.m_rosterId = gathering.Roster?.Id;
            // This holds the gathering's own list reference, so changes to one list show through
            // the other.
            this.m_sharedToUsers = gathering.SharedToUsers;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [DataMember]
        public string Name
        {
            get => m_name;
            set => this.SetValue(ref this.m_name, value, nameof(this.Name));
        }

        /// <summary>
        /// Gets or sets the Date.
        /// </summary>
        [DataMember]
        public DateTime Date
        {
            get => m_date;
            set => this.SetValue(ref this.m_date, value, nameof(this.Date));
        }

        /// <summary>
        /// Gets or sets the Venue
        /// </summary>
        [DataMember]
        public string Venue
        {
            get => m_venue;
            set => this.SetValue(ref this.m_venue, value, nameof(this.Venue));
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        [DataMember]
        public string Description
        {
            get => m_description;
            set => this.SetValue(ref this.m_description, value, nameof(this.Description));
        }
        /// <summary>
        /// Gets or sets the RosterId.
        /// </summary>
        [DataMember]
        public Guid? RosterId
        {
            // RosterId is null when the gathering has no roster.
            get => m_rosterId; set => SetValue(ref this.m_rosterId, value, nameof(this.RosterId));
        }

        /// <summary>
        /// Gets or sets Shared To Users
        /// </summary>
        [DataMember]
        public IList<Guid> SharedToUsers
        {
            get => m_sharedToUsers;
            set
            {
                SetValue(ref m_sharedToUsers, value, nameof(this.SharedToUsers));
            }
        }
        #endregion
    }
}
