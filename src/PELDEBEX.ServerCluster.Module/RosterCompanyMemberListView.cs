/*
 * Holds one roster member as a flat, serializable row for lists: title, names, company, email,
 * postal address, comments and the Guid of the underlying entity. Each setter passes its backing
 * field by reference, together with the property's name, to the inherited SetValue. No constructor
 * is declared, so a new row starts with null strings, a default address field and Guid.Empty until
 * the setters run.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// With DataContract, only the DataMember-marked properties below take part in data-contract
    /// serialization. Serializable lets field-based formatters copy the m_ fields directly.
    /// </summary>
    [DataContract]
    [Serializable]
    public class RosterCompanyMemberListView : EntityListView
    {
        #region Members

        /// <summary>
        /// Title
        /// </summary>
        private string m_title;

        /// <summary>
        /// FirstName
        /// </summary>
        private string m_firstName;

        /// <summary>
        /// LastName
        /// </summary>
        private string m_lastName;

        /// <summary>
        /// Company
        /// </summary>
        private string m_company;

        /// <summary>
        /// EmailAddress
        /// </summary>
        private string m_emailAddress;

        /// <summary>
        /// Postal Address
        /// </summary>
        private PostAddress m_postAddress;

        /// <summary>
        /// Comments
        /// </summary>
        private string m_comments;

        /// <summary>
        /// EntityId
        /// </summary>
        private Guid m_entityId;

        #endregion

        #region Public Properties

        [DataMember]
        public string Title
        {
            get
            {
                return this.m_title;
            }

            set
            {
                // nameof keeps the name given to SetValue in step with the property if it is
                // renamed.
                SetValue(ref this.m_title, value, nameof(this.Title));
            }
        }

        [DataMember]
        public string FirstName
        {
            get
            {
                return this.m_firstName;
            }

            set
            {
                SetValue(ref this.m_firstName, value, nameof(this.FirstName));
            }
        }

        [DataMember]
        public string LastName
        {
            get
            {
                return this.m_lastName;
            }

            set
            {
                SetValue(ref this.m_lastName, value, nameof(this.LastName));
            }
        }

        [DataMember]
        public string Company
        {
            get
            {
                return this.m_company;
            }

            set
            {
                SetValue(ref this.m_company, value, nameof(this.Company));
            }
        }

        [DataMember]
        public string EmailAddress
        {
            get
            {
                return this.m_emailAddress;
            }

            set
            {
                SetValue(ref this.m_emailAddress, value, nameof(this.EmailAddress));
            }
        }

        /// <summary>
        /// The address is kept as its own PostAddress object, not split into separate string fields
        /// like the other values.
        /// </summary>
        [DataMember]
        public PostAddress PostAddress
        {
            get
            {
                return this.m_postAddress;
            }
            set
            {
                SetValue(ref this.m_postAddress, value, nameof(this.PostAddress));
            }
        }

        [DataMember]
        public string Comments
        {
            get
            {
                return this.m_comments;
            }

            set
            {
                SetValue(ref this.m_comments, value, nameof(this.Comments));
            }
        }

        /// <summary>
        /// Guid is a value type, so this reads Guid.Empty rather than null until a value is
        /// assigned.
        /// </summary>
        [DataMember]
        public Guid EntityId
        {
            get
            {
                return this.m_entityId;
            }
            set
            {
                SetValue(ref this.m_entityId, value, nameof(this.EntityId));
            }
        }

        #endregion
    }
}
