/*
 * Defines the base shapes that the typed sync classes extend: an entity whose Id and Timestamp
 * live on an entry, a header whose identity and folder live on an entry header, and a pair
 * carrying an owner and a folder. Subclasses override Entry and EntryHeader to swap in typed
 * objects, and the base members keep reading through those overrides rather than through the
 * backing fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncEntity : IObjectBase<OutlookEntryId>
    {
        private OutlookEntry entry;

        /// <summary>
        /// Subclasses override this, so after an override the field filled by the constructor is no
        /// longer read.
        /// </summary>
        public virtual OutlookEntry Entry { get => entry; set => entry = value; }
        /// <summary>
        /// Id and Timestamp have no storage of their own; they read and write the current Entry,
        /// which must not be null.
        /// </summary>
        public OutlookEntryId Id { get => Entry.Id; set => Entry.Id = value; }
        public DateTime Timestamp { get => Entry.LastModified; set => Entry.LastModified = value; }

        public OutlookSyncEntity()
        {
            entry = new OutlookEntry();
        }
    }

    [Serializable]
    [DataContract]
    public class OutlookSyncEntityHeader : SyncHeader<OutlookEntryId>
    {
        /// <summary>
        /// The only header state that is not kept on EntryHeader.
        /// </summary>
        bool m_isRemoved;
        OutlookEntryHeader entryHeader;

        public virtual OutlookEntryHeader EntryHeader { get => entryHeader; set => entryHeader = value; }

        [DataMember]
        public override OutlookEntryId Id
        {
            get
            {
                return EntryHeader.Id;
            }

            set
            {
                EntryHeader.Id = value;
            }
        }

        [DataMember]
        public string FolderId
        {
            get
            {
                return EntryHeader.FolderId;
            }

            set
            {
                EntryHeader.FolderId = value;
            }
        }

        [DataMember]
        public override bool IsRemoved { get => m_isRemoved; set => m_isRemoved = value; }

        /// <summary>
        /// Assigning null stores DateTime.MinValue, so a later read gives DateTime.MinValue and not
        /// null.
        /// </summary>
        [DataMember]
        public override DateTime? LastUpdate { get => EntryHeader.LastModified; set => EntryHeader.LastModified = value ?? DateTime.MinValue; }

        public OutlookSyncEntityHeader()
        {
            entryHeader = new OutlookEntryHeader();
        }
    }

    [Serializable]
    [DataContract]
    public class OutlookSyncEntityHeaderPair : PELDEBEX.ServerCluster.Sync.HeaderIdPair<OutlookEntryId>
    {
        private Guid ownerId;
        private string folderId;

        [DataMember]
        public Guid OwnerId { get => ownerId; set => ownerId = value; }

        [DataMember]
        public string FolderId { get => folderId; set => folderId = value; }
    }
}
