/*
 * Base for per-account sync policy, where subclasses decide which add, update and delete
 * operations may run in each direction, and the base derives account-level answers from those
 * decisions. IsSyncEnabled reads only the account's Enabled flag. Each "just sync" check looks at
 * the three flags for the opposite direction and reports one-way sync only when all three are off.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public abstract class DefaultSyncAccountInfoService : ISyncAccountInfoService
    {
        public abstract bool IsEntitySyncEnabled(AccountBase account);
        public abstract bool IsEntityAddFromExternalEnabled(AccountBase account);
        public abstract bool IsEntityUpdateFromExternalEnabled(AccountBase account);
        public abstract bool IsEntityDeleteFromExternalEnabled(AccountBase account);
        public abstract bool IsEntityAddFromJalneLixEnabled(AccountBase account);
        public abstract bool IsEntityUpdateFromJalneLixEnabled(AccountBase account);
        public abstract bool IsEntityDeleteFromJalneLixEnabled(AccountBase account);

        #region Base Interface Implementation

        /// <summary>
        /// Consults none of the abstract per-entity checks, so an enabled account counts as syncing
        /// even if every operation flag is false.
        /// </summary>
        public bool IsSyncEnabled(AccountBase account)
        {
            return account.Enabled;
        }

        public virtual bool IsJustSyncFromJalneLixToExternal(AccountBase account)
        {
            // Any one of the three from-external flags being on rules out one-way sync. For
            // example, with only update-from-external on, the first test is true and the method
            // returns false.
            if (IsEntityAddFromExternalEnabled(account) || IsEntityUpdateFromExternalEnabled(account) || IsEntityDeleteFromExternalEnabled(account)) return false;
            return true;
        }

        public virtual bool IsJustSyncFromExternalToJalneLix(AccountBase account)
        {
            // Mirror of the check above, using the three from-JalneLix flags, so it returns true
            // only when nothing may flow out of JalneLix.
            if (IsEntityAddFromJalneLixEnabled(account) || IsEntityUpdateFromJalneLixEnabled(account) || IsEntityDeleteFromJalneLixEnabled(account)) return false;
            return true;
        }

        #endregion
    }
}
