/*
 * Gives the generic sync header a contact-typed entry header, so the inherited Id, FolderId and
 * LastUpdate act on the OutlookContactHeader created in the constructor.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncContactHeader : OutlookSyncEntityHeader
    {
        private OutlookContactHeader outlookContactHeader;
        public OutlookContactHeader OutlookContactHeader { get => outlookContactHeader; set => outlookContactHeader = value; }
        /// <summary>
        /// The 'as' cast makes any header that is not an OutlookContactHeader null, and the
        /// inherited members that read through it then fail.
        /// </summary>
        public override OutlookEntryHeader EntryHeader
        {
            get
            {
                return OutlookContactHeader;
            }

            set
            {
                OutlookContactHeader = value as OutlookContactHeader;
            }
        }

        public OutlookSyncContactHeader()
        {
            outlookContactHeader = new OutlookContactHeader();
        }
    }

    /// <summary>
    /// Adds nothing beyond the base pair.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OutlookSyncContactHeaderPair : OutlookSyncEntityHeaderPair
    {
    }
}
