/*
 * Holds the outcome of one backup run: whether it succeeded and when it happened, exposed as two
 * data members.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Client
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [Serializable]
    [DataContract]
    public class ClientBackupRecord
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_isSuccessful;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTime m_backupTime;

        public ClientBackupRecord() {}

        /// <summary>
        /// The backup time is stored exactly as given, without changing its DateTimeKind.
        /// </summary>
        public ClientBackupRecord(bool isSuccessful, DateTime backupTime)
        {
            IsSuccessful = isSuccessful;
            BackupTime = backupTime;
        }

        [DataMember]
        public bool IsSuccessful
        {
            get { return m_isSuccessful; }
            set { m_isSuccessful = value; }
        }

        [DataMember]
        public DateTime BackupTime
        {
            get { return m_backupTime; }
            set { m_backupTime = value; }
        }
    }
}
