/*
 * Answers the contact sync switches for an account by reading its ContactSyncConfig flags. The
 * account must be a Microsoft365Account, or the cast throws. A null account, config or contact
 * config makes every answer false.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncAccountInfoService : DefaultSyncAccountInfoService, IMicrosoft365ContactSyncAccountInfoService
    {
        /// <summary>
        /// The cast of a null account yields null, and the ?. chain with == true turns any missing
        /// level into false rather than throwing.
        /// </summary>
        public override bool IsEntitySyncEnabled(AccountBase account) => ((Microsoft365Account)account)?.Config?.ContactSyncConfig?.IsEnabled == true;


        public override bool IsEntityAddFromExternalEnabled(AccountBase account)=>((Microsoft365Account)account)?.Config?.ContactSyncConfig?.IsSyncAddFromExternal==true;

        public override bool IsEntityUpdateFromExternalEnabled(AccountBase account) => ((Microsoft365Account)account)?.Config?.ContactSyncConfig?.IsSyncUpdateFromExternal == true;
        public override bool IsEntityDeleteFromExternalEnabled(AccountBase account) => ((Microsoft365Account)account)?.Config?.ContactSyncConfig?.IsSyncDeleteFromExternal == true;


        /// <summary>
        /// The JalneLix flags govern changes going out to the mailbox, the External flags changes
        /// coming in.
        /// </summary>
        public override bool IsEntityAddFromJalneLixEnabled(AccountBase account) => ((Microsoft365Account)account)?.Config?.ContactSyncConfig?.IsSyncAddFromJalneLix == true;
        public override bool IsEntityUpdateFromJalneLixEnabled(AccountBase account) => ((Microsoft365Account)account)?.Config?.ContactSyncConfig?.IsSyncUpdateFromJalneLix == true;
        public override bool IsEntityDeleteFromJalneLixEnabled(AccountBase account) => ((Microsoft365Account)account)?.Config?.ContactSyncConfig?.IsSyncDeleteFromJalneLix == true;
    }
}
