/*
 * Per-account switches that gate sync: an overall flag, an entity-level flag, two checks for
 * syncing in one direction only, and separate add, update and delete permissions for each
 * direction, all answered synchronously from the account alone.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncAccountInfoService
    {
        bool IsSyncEnabled(AccountBase account);

        bool IsEntitySyncEnabled(AccountBase account);

        bool IsJustSyncFromJalneLixToExternal(AccountBase account);

        bool IsJustSyncFromExternalToJalneLix(AccountBase account);

        bool IsEntityAddFromExternalEnabled(AccountBase account);

        bool IsEntityUpdateFromExternalEnabled(AccountBase account);

        bool IsEntityDeleteFromExternalEnabled(AccountBase account);

        bool IsEntityAddFromJalneLixEnabled(AccountBase account);

        bool IsEntityUpdateFromJalneLixEnabled(AccountBase account);

        bool IsEntityDeleteFromJalneLixEnabled(AccountBase account);
    }
}
