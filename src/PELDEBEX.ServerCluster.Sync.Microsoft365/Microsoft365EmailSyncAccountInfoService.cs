/*
 * Sets the direction policy for Microsoft 365 email sync. Sync runs only when the account's email
 * config enables it. Even then, only additions from the external side are permitted, and all
 * updates, deletions and changes from the local side are turned off.
 */
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncAccountInfoService : DefaultSyncAccountInfoService, IMicrosoft365EmailSyncAccountInfoService
    {
        /// <summary>
        /// Casts to Microsoft365Account, so any other account type throws here.
        /// </summary>
        public override bool IsEntitySyncEnabled(AccountBase account)
        {
            return ((Microsoft365Account)account).Config.EmailSyncConfig.IsEnabled;
        }

        /// <summary>
        /// This is the only direction that returns true, and it does so regardless of the account.
        /// </summary>
        public override bool IsEntityAddFromExternalEnabled(AccountBase account)
        {
            return true;
        }
        public override bool IsEntityUpdateFromExternalEnabled(AccountBase account)
        {
            return false;
        }
        public override bool IsEntityDeleteFromExternalEnabled(AccountBase account)
        {
            return false;
        }

        public override bool IsEntityAddFromJalneLixEnabled(AccountBase account)
        {
            return false;
        }
        public override bool IsEntityUpdateFromJalneLixEnabled(AccountBase account)
        {
            return false;
        }
        public override bool IsEntityDeleteFromJalneLixEnabled(AccountBase account)
        {
            return false;
        }
    }
}
