/*
 * Bundles the inputs for a QuickBooks sync run: the ISyncService to use, the QuickbooksSyncType,
 * and a callback that maps an AccountBase to its SyncConfig. The class only holds these values and
 * calls nothing itself.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksSyncParam
    {
        private ISyncService _syncService;
        public ISyncService SyncService
        {
            get { return _syncService; }
            set { _syncService = value; }
        }
        private QuickbooksSyncType _quickbooksSyncType;
        public QuickbooksSyncType QuickBooksSyncType
        {
            get
            {
                return _quickbooksSyncType;
            }

            set
            {
                _quickbooksSyncType = value;
            }
        }

        /// <summary>
        /// Invoking this delegate while it is still null throws NullReferenceException, so it must
        /// be set before any code calls it.
        /// </summary>
        private Func<AccountBase, SyncConfig> _accountSyncConfigFunc;
        public Func<AccountBase, SyncConfig> AccountSyncConfigFunc
        {
            get { return _accountSyncConfigFunc; }
            set { _accountSyncConfigFunc = value; }
        }
    }
}
