/*
 * Describes a comment attached to an item: its own id, the item's id and type, a binary file id, a
 * name and a timestamp, each labelled with a Field name.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Client
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [Serializable]
    [Item]
    public class Comment
    {
        [Field("BinaryFileId")] private Guid m_binaryFileId;

        [Field("CommentId")] private Guid m_commentId;

        [Field("ItemId")] private Guid m_itemId;

        [Field("Name")] private string m_name;

        [Field("Timestamp")] private DateTime m_timestamp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private ItemType m_itemType;

        public Guid CommentId
        {
            get { return m_commentId; }
            set { m_commentId = value; }
        }

        public Guid BinaryFileId
        {
            get { return m_binaryFileId; }
            set { m_binaryFileId = value; }
        }

        public Guid ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Unlike the other members, ItemType has its Field attribute on the property, and that
        /// attribute also states the type. Its backing field carries only a debugger attribute.
        /// </summary>
        [Field("ItemType", Type = typeof(ItemType))]
        public ItemType ItemType
        {
            get { return m_itemType; }
            set { m_itemType = value; }
        }

        public DateTime Timestamp
        {
            get { return m_timestamp; }
            set { m_timestamp = value; }
        }
    }
}
