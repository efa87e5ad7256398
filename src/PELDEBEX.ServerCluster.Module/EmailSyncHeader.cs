/*
 * A sync header for email that extends GuidIdSyncHeader with the email's MessageId as a
 * serializable data member.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class EmailSyncHeader : GuidIdSyncHeader
    {
        #region members

        /// <summary>
        /// This holds the message id carried with the header.
        /// </summary>
        private string m_messageId;
        #endregion

        #region constructors

        public EmailSyncHeader()
        {
        }
        #endregion

        #region my properties
        [DataMember]
        public string MessageId
        {
            get { return m_messageId; }
            set { m_messageId = value; }
        }
        #endregion
    }
}
