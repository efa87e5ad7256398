/*
 * Answers each sync-permission question for a Microsoft 365 calendar account by reading one flag
 * from the account's calendar sync configuration. Each override casts the account to
 * Microsoft365Account and walks Config and CalendarSyncConfig with null-conditional access, so a
 * null account, config or calendar config gives false. A non-null account of another type throws
 * InvalidCastException at the cast.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class Microsoft365CalendarSyncAccountInfoService : DefaultSyncAccountInfoService, IMicrosoft365CalendarSyncAccountInfoService {
    public override bool IsEntitySyncEnabled(AccountBase account) {
        // If CalendarSyncConfig is null, the chain yields null and ?? turns it into false, so
        // every direction stays off until a config is present.
        return ((Microsoft365Account)account)?.Config?.CalendarSyncConfig?.IsEnabled ?? false;
    }

    public override bool IsEntityAddFromExternalEnabled(AccountBase account) {
        return ((Microsoft365Account)account)?.Config?.CalendarSyncConfig?.IsSyncAddFromExternal ?? false;
    }

    public override bool IsEntityUpdateFromExternalEnabled(AccountBase account) {
        return ((Microsoft365Account)account)?.Config?.CalendarSyncConfig?.IsSyncUpdateFromExternal ?? false;
    }

    public override bool IsEntityDeleteFromExternalEnabled(AccountBase account) {
        return ((Microsoft365Account)account)?.Config?.CalendarSyncConfig?.IsSyncDeleteFromExternal ?? false;
    }

    /// <summary>
    /// The JalneLix switches govern the opposite direction to the External ones, so each direction
    /// can be allowed or blocked separately.
    /// </summary>
    public override bool IsEntityAddFromJalneLixEnabled(AccountBase account) {
        return ((Microsoft365Account)account)?.Config?.CalendarSyncConfig?.IsSyncAddFromJalneLix ?? false;
    }

    public override bool IsEntityUpdateFromJalneLixEnabled(AccountBase account) {
        return ((Microsoft365Account)account)?.Config?.CalendarSyncConfig?.IsSyncUpdateFromJalneLix ?? false;
    }

    public override bool IsEntityDeleteFromJalneLixEnabled(AccountBase account) {
        return ((Microsoft365Account)account)?.Config?.CalendarSyncConfig?.IsSyncDeleteFromJalneLix ?? false;
    }
}
