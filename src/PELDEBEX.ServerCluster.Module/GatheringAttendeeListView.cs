namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Represents class GatheringAttendeeListView
    /// </summary>
    /// <seealso cref="EntityListView" />
    [System.Serializable]
    [DataContract]
    public class GatheringAttendeeListView : EntityListView
    {
        private string m_title;
        private string m_firstName;
        private string m_middleName;
        private string m_lastName;
        private string m_company;
        /// <summary>
        /// Unlike RosterMember, here the entity type is a settable field, since one attendee list
        /// can hold different kinds of entities.
        /// </summary>
        private EntityType m_entityType;
        private Guid m_entityId;
        /// <summary>
        /// Every setter below goes through SetValue with the property name, so a field renamed
        /// without its property changes the name passed on with the change.
        /// </summary>
        private bool m_rsvpReceived;
        /// <summary>
        /// The invited, confirmed and attended counts for adults and children are separate ints.
        /// Nothing here checks them against each other or rejects negative values.
        /// </summary>
        private int m_adultsInvited;
        private int m_adultsConfirmed;
        private int m_adultsAttended;
        private int m_childrenInvited;
        private int m_childrenConfirmed;
        private int m_childrenAttended;
        /// <summary>
        /// Pledged and paid are independent decimals. Nothing here keeps paid at or below pledged.
        /// </summary>
        private decimal m_pledgedAmount;
        private decimal m_paidAmount;
        /// <summary>
        /// The check number is kept as a string, so leading zeros and non-numeric forms pass
        /// through unchanged.
        /// </summary>
        private string m_checkNumber;
        /// <summary>
        /// This ties the attendee row back to its gathering.
        /// </summary>
        private Guid m_gatheringId;


        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        [DataMember]
        public string Title
        {
            get { return this.m_title; }
            set { this.SetValue(ref this.m_title, value, nameof(this.Title)); }
        }

        /// <summary>
        /// Gets or sets the FirstName.
        /// </summary>
        [DataMember]
        public string FirstName
        {
            get { return this.m_firstName; }
            set { this.SetValue(ref this.m_firstName, value, nameof(this.FirstName)); }
        }

        /// <summary>
        /// Gets or sets the MiddleName.
        /// </summary>
        [DataMember]
        public string MiddleName
        {
            get { return this.m_middleName; }
            set { this.SetValue(ref this.m_middleName, value, nameof(this.MiddleName)); }
        }

        /// <summary>
        /// Gets or sets the LastName.
        /// </summary>
        [DataMember]
        public string LastName
        {
            get { return this.m_lastName; }
            set { this.SetValue(ref this.m_lastName, value, nameof(this.LastName)); }
        }

        /// <summary>
        /// Gets or sets the Company.
        /// </summary>
        [DataMember]
        public string Company
        {
            get { return this.m_company; }
            set { this.SetValue(ref this.m_company, value, nameof(this.Company)); }
        }

        /// <summary>
        /// Gets or sets the EntityType.
        /// </summary>
        [DataMember]
        public EntityType EntityType
        {
            get { return this.m_entityType; }
            set { this.SetValue(ref this.m_entityType, value, nameof(this.EntityType)); }
        }

        /// <summary>
        /// Gets or sets the EntityId.
        /// </summary>
        [DataMember]
        public Guid EntityId
        {
            get { return this.m_entityId; }
            set { this.SetValue(ref this.m_entityId, value, nameof(this.EntityId)); }
        }

        /// <summary>
        /// Gets or sets the RSVPReceived.
        /// </summary>
        [DataMember]
        public bool RSVPReceived
        {
            get { return this.m_rsvpReceived; }
            set { this.SetValue(ref this.m_rsvpReceived, value, nameof(this.RSVPReceived)); }
        }

        /// <summary>
        /// Gets or sets the AdultsInvited.
        /// </summary>
        [DataMember]
        public int AdultsInvited
        {
            get { return this.m_adultsInvited; }
            set { this.SetValue(ref this.m_adultsInvited, value, nameof(this.AdultsInvited)); }
        }

        /// <summary>
        /// Gets or sets the AdultsConfirmed.
        /// </summary>
        [DataMember]
        public int AdultsConfirmed
        {
            get { return this.m_adultsConfirmed; }
            set { this.SetValue(ref this.m_adultsConfirmed, value, nameof(this.AdultsConfirmed)); }
        }

        /// <summary>
        /// Gets or sets the AdultsAttended.
        /// </summary>
        [DataMember]
        public int AdultsAttended
        {
            get { return this.m_adultsAttended; }
            set { this.SetValue(ref this.m_adultsAttended, value, nameof(this.AdultsAttended)); }
        }

        /// <summary>
        /// Gets or sets the ChildrenInvited.
        /// </summary>
        [DataMember]
        public int ChildrenInvited
        {
            get { return this.m_childrenInvited; }
            set { this.SetValue(ref this.m_childrenInvited, value, nameof(this.ChildrenInvited)); }
        }

        /// <summary>
        /// Gets or sets the ChildrenConfirmed.
        /// </summary>
        [DataMember]
        public int ChildrenConfirmed
        {
            get { return this.m_childrenConfirmed; }
            set { this.SetValue(ref this.m_childrenConfirmed, value, nameof(this.ChildrenConfirmed)); }
        }

        /// <summary>
        /// Gets or sets the ChildrenAttended.
        /// </summary>
        [DataMember]
        public int ChildrenAttended
        {
            get { return this.m_childrenAttended; }
            set { this.SetValue(ref this.m_childrenAttended, value, nameof(this.ChildrenAttended)); }
        }

        /// <summary>
        /// Gets or sets the PledgedAmount.
        /// </summary>
        [DataMember]
        public decimal PledgedAmount
        {
            get { return this.m_pledgedAmount; }
            set { this.SetValue(ref this.m_pledgedAmount, value, nameof(this.PledgedAmount)); }
        }

        /// <summary>
        /// Gets or sets the PaidAmount.
        /// </summary>
        [DataMember]
        public decimal PaidAmount
        {
            get { return this.m_paidAmount; }
            set { this.SetValue(ref this.m_paidAmount, value, nameof(this.PaidAmount)); }
        }

        /// <summary>
        /// Gets or sets the CheckNumber.
        /// </summary>
        [DataMember]
        public string CheckNumber
        {
            get { return this.m_checkNumber; }
            set { this.SetValue(ref this.m_checkNumber, value, nameof(this.CheckNumber)); }
        }

        /// <summary>
        /// Gets or sets the GatheringId.
        /// </summary>
        [DataMember]
        public Guid GatheringId
        {
            get { return this.m_gatheringId; }
            set { this.SetValue(ref this.m_gatheringId, value, nameof(this.GatheringId)); }
        }

    }
}
