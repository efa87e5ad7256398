namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// Where a pair of synced headers stands. None is zero, the state of an unread pair.
    /// </summary>
    public enum HeaderPairState
    {
        None,
        NotSync,
        Sync,
        Success,
        Failed,
        New,
        Normal,
        Deleted,
        Void
    }

    /// <summary>
    /// Which side of a sync link may write to the other. Directions are named from the JalneLix side;
    /// None is zero, so an unassigned mode reads as None.
    /// </summary>
    public enum SyncMode
    {
        None,
        ExternalToJalneLix,
        JalneLixToExternal,
        Auto,
        Readonly,
        Both,
        Ratio,
        JalneLixMain,
        SourceMain,
        NoMain,
        BidirectionalEqual
    }
}
