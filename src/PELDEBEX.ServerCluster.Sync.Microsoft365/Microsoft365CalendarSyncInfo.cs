/*
 * Serializable sync info that pairs a JalneLixCalendarSyncHeaderInfo with a
 * Microsoft365CalendarSyncHeaderInfo and records an AccountVersion number.
 */
using System;

using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class Microsoft365CalendarSyncInfo : DefaultSyncInfo<JalneLixCalendarSyncHeaderInfo, Microsoft365CalendarSyncHeaderInfo>
    {
        #region Properties...

        public Int32 AccountVersion { get; set; }

        #endregion

        #region Constructors...

        public Microsoft365CalendarSyncInfo()
            : base()
        {
            // Both header infos are created here, so a freshly built instance has neither of them
            // null.
            JalneLixSyncHeaderInfo = new JalneLixCalendarSyncHeaderInfo();
            ExternalSyncHeaderInfo = new Microsoft365CalendarSyncHeaderInfo();
        }

        #endregion
    }
}
