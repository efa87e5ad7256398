/*
 * Gives the generic sync header an email-typed entry header, so the inherited Id, FolderId and
 * LastUpdate act on the OutlookEmailHeader created in the constructor.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Email;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncEmailHeader : OutlookSyncEntityHeader
    {
        private OutlookEmailHeader outlookEmailHeader;
        public OutlookEmailHeader OutlookEmailHeader { get => outlookEmailHeader; set => outlookEmailHeader = value; }

        /// <summary>
        /// The 'as' cast makes any other header type null, after which the inherited Id, FolderId
        /// and LastUpdate cannot be read.
        /// </summary>
        public override OutlookEntryHeader EntryHeader
        {
            get
            {
                return OutlookEmailHeader;
            }

            set
            {
                OutlookEmailHeader = value as OutlookEmailHeader;
            }
        }

        public OutlookSyncEmailHeader()
        {
            outlookEmailHeader = new OutlookEmailHeader();
        }
    }

    /// <summary>
    /// Adds nothing beyond the base pair.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OutlookSyncEmailHeaderPair : OutlookSyncEntityHeaderPair
    {
    }
}
