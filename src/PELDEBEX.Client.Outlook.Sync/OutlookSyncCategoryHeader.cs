/*
 * Gives the generic sync header a category-typed entry header, so the inherited Id, FolderId and
 * LastUpdate act on the OutlookCategoryHeader created in the constructor.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Outlook.Sync
{
    [Serializable]
    [DataContract]
    public class OutlookSyncCategoryHeader : OutlookSyncEntityHeader
    {
        private OutlookCategoryHeader outlookCategoryHeader;
        public OutlookCategoryHeader OutlookCategoryHeader { get => outlookCategoryHeader; set => outlookCategoryHeader = value; }
        /// <summary>
        /// The 'as' cast turns a header of another type into null, after which the inherited
        /// members that read through EntryHeader cannot be used.
        /// </summary>
        public override OutlookEntryHeader EntryHeader
        {
            get
            {
                return OutlookCategoryHeader;
            }

            set
            {
                OutlookCategoryHeader = value as OutlookCategoryHeader;
            }
        }

        public OutlookSyncCategoryHeader()
        {
            outlookCategoryHeader = new OutlookCategoryHeader();
        }
    }

    /// <summary>
    /// Adds nothing beyond the base pair.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OutlookSyncCategoryHeaderPair : OutlookSyncEntityHeaderPair
    {
    }
}
