/*
 * Persists per-account contact sync progress as JSON through the persistent-data service, under a
 * filename built from the account's email address. GetBaseSyncInfo loads that state, or creates it
 * if missing, and flags whether the account changed since the last save. UpdateSyncInfo writes it
 * back. Engine creation and the sync run itself are left to the base class and the injected
 * factory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncService
        : DefaultSyncService<JalneLixContactSyncHeaderInfo, Microsoft365ContactSyncHeaderInfo, Microsoft365ContactSyncInfo>,
            IMicrosoft365ContactSyncService
    {
        private readonly ISyncPersistentService _syncPersistentService;

        public Microsoft365ContactSyncService(IMicrosoft365ContactSyncEngineServiceFactory microsoft365ContactSyncEngineServiceFactory,
            IMicrosoft365ContactSyncAccountInfoService microsoft365ContactSyncAccountInfoService, ISyncPersistentService syncPersistentService)
            : base(microsoft365ContactSyncEngineServiceFactory, microsoft365ContactSyncAccountInfoService)
        {
            _syncPersistentService = syncPersistentService;
        }

        protected override async Task<Microsoft365ContactSyncInfo> GetBaseSyncInfo(AccountBase account)
        {
            string filename = GetSyncInfoFilename((Microsoft365Account)account);

            var (syncInfoString, version) = await _syncPersistentService.GetPersistentData(filename);
            // No stored data means a first sync. Local loading starts at Constants.MinSyncDate and
            // the external header info is empty, so there is no delta link and a full external
            // load follows. The account also counts as changed.
            if (syncInfoString == null)
            {
                return new Microsoft365ContactSyncInfo
                {
                    JalneLixSyncHeaderInfo = new JalneLixContactSyncHeaderInfo
                    {
                        LastLoadMaxContactTimestamp = Constants.MinSyncDate
                    },
                    ExternalSyncHeaderInfo = new Microsoft365ContactSyncHeaderInfo(),
                    AccountVersion = account.Version,
                    IsAccountChanged = true
                };
            }
            else
            {
                var syncInfo = syncInfoString.FromJson<Microsoft365ContactSyncInfo>();
                // Example: saved version 3 and account version 4 stores 4 and sets
                // IsAccountChanged to true. On the next run both are 4, so it becomes false.
                if (syncInfo.AccountVersion != account.Version)
                {
                    syncInfo.AccountVersion = account.Version;
                    syncInfo.IsAccountChanged = true;
                }
                else
                {
                    syncInfo.IsAccountChanged = false;
                }

                return syncInfo;
            }
        }

        protected override async Task UpdateSyncInfo(AccountBase account, Microsoft365ContactSyncInfo syncInfo)
        {
            string filename = GetSyncInfoFilename((Microsoft365Account)account);
            // Overwrites the file read in GetBaseSyncInfo with the whole sync info serialized as
            // JSON.
            await _syncPersistentService.UpdatePersistentData(filename, syncInfo.ToJson(), 0, false);
        }

        protected override string GetEntityTypeName()
        {
            return Constants.ContactType;
        }

        /// <summary>
        /// The result is "Microsoft365-" plus the email plus the JSON extension, so the stored
        /// state is keyed only by email address.
        /// </summary>
        private string GetSyncInfoFilename(Microsoft365Account account)
        {
            return "Microsoft365-" + account.EmailAddress + Constants.JsonExtension;
        }
    }
}
