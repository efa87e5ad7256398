/*
 * Holds a calendar entry for sync, together with a map from string keys to string values that
 * starts out empty.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncCalendar : OutlookSyncEntity
    {
        private OutlookCalendar outlookCalendar;
        private IDictionary<string, string> filesByFileId;
        public OutlookCalendar OutlookCalendar { get => outlookCalendar; set => outlookCalendar = value; }
        /// <summary>
        /// The base Id and Timestamp read through Entry, so an OutlookCalendar must be assigned
        /// before they are used; assigning any other entry type stores null.
        /// </summary>
        public override OutlookEntry Entry { get => OutlookCalendar; set => OutlookCalendar = value as OutlookCalendar; }
        public IDictionary<string, string> FilesByFileId { get => filesByFileId; set => filesByFileId = value; }

        public OutlookSyncCalendar()
        {
            FilesByFileId = new Dictionary<string, string>();
        }
    }
}
