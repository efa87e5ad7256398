/*
 * Declares per-account setup, and building an OutlookSyncConfig from an account, its sync
 * parameters and a SyncConfig.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncConfigService
    {
        void Initialize(OutlookAccount account);
        OutlookSyncConfig BuildOutlookSyncConfig(OutlookAccount account, OutlookSyncParam outlookSyncParam, SyncConfig syncConfig);
    }
}
