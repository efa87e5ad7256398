/*
 * Declares reading and updating the sync result for an account, an entity type and a SyncConfig;
 * the update call also takes a SyncResult.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncResultService
    {
        void GetSyncResult(OutlookAccount account, OutlookSyncEntityType syncType, SyncConfig syncConfig);
        void UpdateSyncResult(OutlookAccount account, OutlookSyncEntityType syncType, SyncConfig syncConfig, SyncResult syncResult);
    }
}
