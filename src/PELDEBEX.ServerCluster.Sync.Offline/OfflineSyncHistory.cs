/*
 * Records one sync run: whether it succeeded, its start and end times, and the name of its log
 * file.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class OfflineSyncHistory
    {
        public bool Successful
        {
            get;
            set;
        }

        public DateTime StartTime
        {
            get;
            set;
        }

        public DateTime EndTime
        {
            get;
            set;
        }

        public string LogFilename
        {
            get;
            set;
        }
    }
}
