/*
 * Carries the parameters of a recording request as a mutable, serializable holder with no
 * validation; each property reads and writes its private field directly.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    #region class Request

    /// <summary>
    /// Class represents recording request 
    /// </summary>
    [Serializable]
    public class RecordingRequest
    {
        /// <summary>
        /// A new instance starts with Guid.Empty, null strings and false, so any field the sender
        /// does not set arrives with those defaults.
        /// </summary>
        private Guid m_userId;
        private string m_account;
        private string m_callerNumber;
        private string m_dialerNumber;
        /// <summary>
        /// Direction is a free-form string, not the ItemDirection enum that PhoneListView uses, so
        /// nothing here limits its values.
        /// </summary>
        private string m_direction;
        private bool m_ifRecord;

        /// <summary>
        ///UserId
        /// </summary>
        public Guid UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        /// <summary>
        /// Extend Number
        /// </summary>
        public string Account
        {
            get { return m_account; }
            set { m_account = value; }
        }

        /// <summary>
        /// Caller Number
        /// </summary>
        public string CallerNumber
        {
            get { return m_callerNumber; }
            set { m_callerNumber = value; }
        }

        /// <summary>
        /// Dialer Number
        /// </summary>
        public string DialerNumber
        {
            get { return m_dialerNumber; }
            set { m_dialerNumber = value; }
        }

        /// <summary>
        /// Call Direction
        /// </summary>
        public string Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        /// <summary>
        /// If Record
        /// </summary>
        public bool IfRecord
        {
            get { return m_ifRecord; }
            set { m_ifRecord = value; }
        }
    }

    #endregion
}
