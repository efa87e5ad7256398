/*
 * Groups the inputs for one sync run: a sync service, the entity type to sync, and two functions
 * that give, for each Outlook account, its sync config and the folders to sync. The functions are
 * only stored here, so each is evaluated only when a caller invokes it, and nothing here checks
 * that any member is set.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncParam
    {
        private ISyncService syncService;
        private OutlookSyncEntityType syncEntityType;
        private Func<OutlookAccount, SyncConfig> accountSyncConfigFunc;
        private Func<OutlookAccount, IList<OutlookFolder>> accountSyncFoldersFunc;

        public ISyncService SyncService { get => syncService; set => syncService = value; }
        public OutlookSyncEntityType SyncEntityType { get => syncEntityType; set => syncEntityType = value; }
        public Func<OutlookAccount, SyncConfig> AccountSyncConfigFunc { get => accountSyncConfigFunc; set => accountSyncConfigFunc = value; }
        public Func<OutlookAccount, IList<OutlookFolder>> AccountSyncFoldersFunc { get => accountSyncFoldersFunc; set => accountSyncFoldersFunc = value; }
    }
}
