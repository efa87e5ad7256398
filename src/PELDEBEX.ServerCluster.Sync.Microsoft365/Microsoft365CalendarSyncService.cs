/*
 * Keeps per-account Microsoft 365 calendar sync progress in the persistent store as JSON, under a
 * key built from the account's email address. GetBaseSyncInfo loads that record. When none exists,
 * it starts a fresh one whose local header info begins at Constants.MinSyncDate, and it marks the
 * account changed. UpdateSyncInfo serializes the record and writes it back under the same key. The
 * base class receives the engine factory and account info service.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using System.Threading.Tasks;
    using Module;
    using Utils.Json;
    using Integration;
    using Import;

    public class Microsoft365CalendarSyncService : DefaultSyncService<JalneLixCalendarSyncHeaderInfo, Microsoft365CalendarSyncHeaderInfo, Microsoft365CalendarSyncInfo>, 
        IMicrosoft365CalendarSyncService
    {
        private readonly ISyncPersistentService _syncPersistentService;

        public Microsoft365CalendarSyncService(IMicrosoft365CalendarSyncEngineServiceFactory microsoft365CalendarSyncEngineServiceFactory,
            IMicrosoft365CalendarSyncAccountInfoService microsoft365CalendarSyncAccountInfoService,
            ISyncPersistentService syncPersistentService
            ) :
            base(microsoft365CalendarSyncEngineServiceFactory, microsoft365CalendarSyncAccountInfoService)
        {
            _syncPersistentService = syncPersistentService;
        }

        protected override async Task<Microsoft365CalendarSyncInfo> GetBaseSyncInfo(AccountBase account)
        {
            // The cast throws InvalidCastException for an account that is not a
            // Microsoft365Account.
            string key = GetKey((Microsoft365Account)account);
            (var syncInfoJson, _) = await _syncPersistentService.GetPersistentData(key);
            // With no stored record this is a first sync: it is flagged as account-changed and
            // seeded with the current account version.
            if (syncInfoJson == null)
            {
                var jalneLixSyncHeaderInfo = new JalneLixCalendarSyncHeaderInfo()
                {
                    LastLoadMaxCalendarTimestamp = Constants.MinSyncDate
                };
                return new Microsoft365CalendarSyncInfo()
                {
                    JalneLixSyncHeaderInfo = jalneLixSyncHeaderInfo,
                    ExternalSyncHeaderInfo = new Microsoft365CalendarSyncHeaderInfo(),
                    AccountVersion = account.Version,
                    IsAccountChanged = true
                };
            }
            else
            {
                var syncInfo = JsonUtils.FromJson<Microsoft365CalendarSyncInfo>(syncInfoJson!);
                // Comparing the stored version with the current one detects account edits since
                // the last save. For example, stored 3 and current 4 sets AccountVersion to 4 and
                // IsAccountChanged to true, while equal versions reset the flag to false.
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

        protected override async System.Threading.Tasks.Task UpdateSyncInfo(AccountBase account, Microsoft365CalendarSyncInfo syncInfo)
        {
            string syncInfoJson = JsonUtils.ToJson(syncInfo);
            // Writes under the same key GetBaseSyncInfo reads, so the next load returns this
            // record.
            await _syncPersistentService.UpdatePersistentData(GetKey((Microsoft365Account)account), syncInfoJson, 0, false);
        }
        protected override string GetEntityTypeName() => "calendar appointment";
        /// <summary>
        /// Keys differ per email address, so a changed address reads a different record and starts
        /// again from fresh sync info.
        /// </summary>
        private string GetKey(Microsoft365Account account) => $"Microsoft365-CalendarSync-({account.EmailAddress})";
    }
}
