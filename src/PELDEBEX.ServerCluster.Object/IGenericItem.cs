/*
 * Item contract that adds identity, timestamp, display name and type to IOwnerItem and IOwnerBase;
 * CommentId is the only settable member.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IGenericItem : IOwnerItem, IOwnerBase
{
    string UID { get; }

    string BinaryFileFriendlyName { get; }

    DateTime ItemTimestamp { get; }

    Guid ItemId { get; }

    Guid CommentId { get; set; }

    bool IsKnown { get; }

    ItemType ItemType { get; }
}
