#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;

#endregion

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// List row for a ticket. It copies the ticket's fields into properties that announce their
    /// changes, so list screens update when a row changes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TicketListView : EntityListView
    {
        #region Fields

        private int m_ticketId;
        private string m_companyName;
        private string m_firstName;
        private string m_lastName;
        private TicketStatus m_status;
        private TicketCategory m_category;
        private string m_subject;
        private string m_comment;
        private Guid m_assignedTo;
        private bool m_isReplied;
        private IList<TicketAssignee> m_assignees;

        #endregion

        #region Constructors

        /// <summary>
        /// The parameterless constructor starts with an empty assignee list, so Assignees is never
        /// null here.
        /// </summary>
        public TicketListView()
        {
            m_assignees = new List<TicketAssignee>();
        }

        /// <summary>
        /// Builds a row from a ticket, which must not be null. The base-entity fields are copied
        /// first, then the ticket fields through their setters.
        /// </summary>
        public TicketListView(Ticket ticket)
        {
            this.Id = ticket.Id;
            this.OwnerId = ticket.OwnerId;
            this.Version = ticket.Version;
            this.CreatedBy = ticket.CreatedBy;
            this.CreatedOn = ticket.CreatedOn;
            this.ModifiedBy = ticket.ModifiedBy;
            this.ModifiedOn = ticket.ModifiedOn;
            TicketId = ticket.TicketId;
            FirstName = ticket.FirstName;
            LastName = ticket.LastName;
            CompanyName = ticket.CompanyName;
            Status = ticket.Status;
            Category = ticket.Category;
            Subject = ticket.Subject;
            Comment = ticket.Comment;
            // Assignees takes whatever ticket.Assignees holds. The empty list from the other
            // constructor is not set up on this path, so the row has no assignees of its own if
            // the ticket's value is null.
            Assignees = ticket.Assignees;
            IsReplied = ticket.IsReplied;
            Assignees = ticket.Assignees;
        }


        #endregion

        /// <summary>
        /// Gets or sets the ticket id.
        /// </summary>
        /// <value>The ticket id.</value>
        [DataMember]
        public int TicketId
        {
            get { return m_ticketId; }
            // The lambda names the property whose change is announced. It must match the property
            // it sits in, or screens listen for the wrong name.
            set { SetValue(ref m_ticketId, value, () => TicketId); }
        }

        /// <summary>
        /// Gets or sets the company name.
        /// </summary>
        /// <value>The company name.</value>
        [DataMember]
        public string CompanyName
        {
            get { return m_companyName; }
            set { SetValue(ref m_companyName, value, () => CompanyName); }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        [DataMember]
        public string FirstName
        {
            get { return m_firstName; }
            set { SetValue(ref m_firstName, value, () => FirstName); }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        [DataMember]
        public string LastName
        {
            get { return m_lastName; }
            set { SetValue(ref m_lastName, value, () => LastName); }
        }

        /// <summary>
        /// Gets or sets the status of the ticket.
        /// </summary>
        /// <value>The status.</value>
        [DataMember]
        public TicketStatus Status
        {
            get { return m_status; }
            set { SetValue(ref m_status, value, () => Status); }
        }


        /// <summary>
        /// Gets or sets the category of the ticket.
        /// </summary>
        /// <value>The category.</value>
        [DataMember]
        public TicketCategory Category
        {
            get { return m_category; }
            set { SetValue(ref m_category, value, () => Category); }
        }

        /// <summary>
        /// Gets or sets the subject of the ticket.
        /// </summary>
        /// <value>The Subject.</value>
        [DataMember]
        public string Subject
        {
            get { return m_subject; }
            set { SetValue(ref m_subject, value, () => Subject); }
        }

        /// <summary>
        /// Gets or sets the comment of the ticket.
        /// </summary>
        /// <value>The Comment.</value>
        [DataMember]
        public string Comment
        {
            get { return m_comment; }
            set { SetValue(ref m_comment, value, () => Comment); }
        }

        /// <summary>
        /// Gets or sets the is replied.
        /// </summary>
        /// <value>Whether the ticket was replied.</value>
        [DataMember]
        public bool IsReplied
        {
            get { return m_isReplied; }
            set { SetValue(ref m_isReplied, value, () => IsReplied); }
        }

        /// <summary>
        /// Gets or sets the assignees.
        /// </summary>
        /// <value>The assignees.</value>
        [DataMember]
        public IList<TicketAssignee> Assignees
        {
            get { return m_assignees; }
            // The whole list is replaced here. Adding to or removing from the list in place goes
            // through the list itself, not this setter.
            set { SetValue(ref m_assignees, value, () => Assignees); }
        }

        /// <summary>
        /// The row's text is the subject, so it is null when Subject is null.
        /// </summary>
        public override string ToString()
        {
            return Subject;
        }

    }
}
