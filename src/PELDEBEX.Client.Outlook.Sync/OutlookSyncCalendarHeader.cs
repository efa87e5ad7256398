/*
 * Gives the generic sync header a calendar-typed entry header, so the inherited Id, FolderId and
 * LastUpdate read and write an OutlookCalendarHeader created in the constructor.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncCalendarHeader : OutlookSyncEntityHeader
    {
        private OutlookCalendarHeader outlookCalendarHeader;
        public OutlookCalendarHeader OutlookCalendarHeader { get => outlookCalendarHeader; set => outlookCalendarHeader = value; }
        /// <summary>
        /// Because the setter uses an 'as' cast, assigning a header of another type sets
        /// OutlookCalendarHeader to null, and the inherited Id, FolderId and LastUpdate will then
        /// fail on access.
        /// </summary>
        public override OutlookEntryHeader EntryHeader
        {
            get
            {
                return OutlookCalendarHeader;
            }

            set
            {
                OutlookCalendarHeader = value as OutlookCalendarHeader;
            }
        }

        public OutlookSyncCalendarHeader()
        {
            outlookCalendarHeader = new OutlookCalendarHeader();
        }
    }

    /// <summary>
    /// Adds nothing to the base pair.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OutlookSyncCalendarHeaderPair : OutlookSyncEntityHeaderPair
    {
    }
}
