/*
 * Derives an account's SyncConfig for a QuickbooksSyncType from a base config, and records a
 * SyncResult against a config for that account and type.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IConfigProvider
    {
        SyncConfig GetConfigAsync(AccountBase account, QuickbooksSyncType syncType, SyncConfig baseSyncConfig);

        void Update(SyncConfig syncConfig, SyncResult syncResult, AccountBase account, QuickbooksSyncType syncType);
    }
}
