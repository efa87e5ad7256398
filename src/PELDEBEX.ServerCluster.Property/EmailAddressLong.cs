/*
 * Serializable pair holding an EmailAddress together with an Entity, with no equality or behaviour
 * of its own.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    [Serializable]
    public class EmailAddressLong
    {
        #region Protected fields
        private EmailAddress m_emailAddress;
        private Entity m_entity;
        #endregion

        #region Contructor/Distructor

        /// <summary>
        /// Leaves both references null until they are set through the properties.
        /// </summary>
        public EmailAddressLong()
        {
        }

        public EmailAddressLong(EmailAddress emailAddress, Entity entity)
        {
            m_emailAddress = emailAddress;
            m_entity = entity;
        }
        #endregion

        #region Public properties

        public EmailAddress EmailAddress
        {
            get { return m_emailAddress; }
            set { m_emailAddress = value; }
        }

        public Entity Entity
        {
            get { return m_entity; }
            set { m_entity = value; }
        }
        #endregion
    }
}
