/*
 * Serializable status of one entity's sync: unsynced, succeeded, skipped, failed, or deleted from
 * JalneLix.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    [Serializable]
    public enum SyncEntityState
    {
        UnSync,
        SyncSuccess,
        SyncSkipped,
        SyncFailed,
        DeletedFromJalneLix
    }
}
