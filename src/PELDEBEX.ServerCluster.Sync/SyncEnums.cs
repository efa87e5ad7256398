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
        // The engine writes a pair that synced well as Sync and reads it as Success (not among the failed pairs it reads again).
        Success = Sync,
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

    /// <summary>
    /// What one sync step did to a record, for progress lines and the account-sync engine.
    /// </summary>
    public enum SyncOperationType
    {
        None,
        JalneLix_Add_External,
        JalneLix_Update_External,
        JalneLix_Delete_External,
        External_Add_JalneLix,
        External_Update_JalneLix,
        External_Delete_JalneLix,
        AddJalneLix,
        AddExternal,
        UpdateJalneLix,
        UpdateExternal,
        DeleteJalneLix,
        DeleteExternal,
        Remove,
        // The account-sync engine's state service names the steps that its entity service carries out under
        // other names: each pair is one step.
        RemoveJalneLix = DeleteJalneLix,
        RemoveExternal = DeleteExternal,
        Retry = Remove + 1,
        SetAsSyncSuccess,
        Skipped = SetAsSyncSuccess,
        SkippedOnAutoAddFromJalneLixDisabled,
        SyncFromJalneLixToExternal = AddExternal,
        SyncFromExternalToJalneLix = AddJalneLix
    }
}
