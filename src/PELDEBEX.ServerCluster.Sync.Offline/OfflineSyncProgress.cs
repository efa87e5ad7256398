/*
 * Tracks a running sync as a count of Current out of Total, a status, a done flag, timestamps and
 * a growing list of messages.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    [Serializable]
    public class OfflineSyncProgress : NotifiableObject
    {
        /// <summary>
        /// Public fields, not properties, so code that reflects over properties alone will not see
        /// them.
        /// </summary>
        public DateTime StartTime;
        public DateTime EndTime;

        public List<string> Message
        {
            get;
            set;
        }

        public SyncProcessStatus Status
        {
            get;
            set;
        }

        public int Current
        {
            get;
            set;
        }

        public int Total
        {
            get;
            set;
        }

        public bool Done
        {
            get;
            set;
        }

        public OfflineSyncProgress()
        {
            Message = new List<string>();
        }
    }
}
