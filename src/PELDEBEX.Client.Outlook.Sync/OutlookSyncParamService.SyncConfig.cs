using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    public partial class OutlookSyncParamService
    {
        /// <summary>
        /// The account's settings of one entity type as the sync engine reads them. The account's
        /// two-way mode is the engine's Auto mode (the values of both enums agree).
        /// </summary>
        private static ServerCluster.Sync.SyncConfig NewSyncConfig(ServerCluster.Module.SyncMode syncMode, AccountSyncConfig accountSyncConfig)
        {
            return new ServerCluster.Sync.SyncConfig
            {
                SyncMode = (ServerCluster.Sync.SyncMode)syncMode,
                IsEnabled = accountSyncConfig.IsEnabled,
                IsSyncAddFromExternal = accountSyncConfig.IsSyncAddFromExternal,
                IsSyncUpdateFromExternal = accountSyncConfig.IsSyncUpdateFromExternal,
                IsSyncDeleteFromExternal = accountSyncConfig.IsSyncDeleteFromExternal,
                IsSyncAddFromJalneLix = accountSyncConfig.IsSyncAddFromJalneLix,
                IsSyncUpdateFromJalneLix = accountSyncConfig.IsSyncUpdateFromJalneLix,
                IsSyncDeleteFromJalneLix = accountSyncConfig.IsSyncDeleteFromJalneLix
            };
        }
    }
}
