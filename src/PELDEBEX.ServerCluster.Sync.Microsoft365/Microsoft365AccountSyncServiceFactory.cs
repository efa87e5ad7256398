/*
 * Keeps one started sync service and one initialised email send service for each Microsoft 365
 * account, keyed by account id, and brings them in line with each list passed to
 * RefreshMicrosoft365Account. The list is first filtered to accounts whose owner's client license
 * includes the local sync API feature. Under a lock on the instance, entries missing from the
 * filtered list are stopped, disposed and removed. Entries whose Version changed are torn down and
 * rebuilt, and entries with an unchanged Version keep running. New entries are built from the
 * component factory, started, paired with a new email sender and only then stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountSyncServiceFactory : IMicrosoft365AccountSyncServiceFactory
    {

        /// <summary>
        /// Maps account id to its running services; it is read and written only inside lock(this),
        /// and it holds only services that have already started.
        /// </summary>
        private readonly IDictionary<Guid, AccountSyncEntry> syncServices;
        private readonly IMicrosoft365AccountComponentServiceFactory microsoft365AccountComponentServiceFactory;
        private readonly ISyncAccountProgressServiceFactory syncAccountProgressServiceFactory;
        private readonly ISyncAccountEventService syncAccountEventService;
        private readonly IEmailSyncEventService emailSyncEventService;
        private readonly IMicrosoft365EmailSendService microsoft365EmailSendService;
        private readonly IUserLicenseService userLicenseService;

        public Microsoft365AccountSyncServiceFactory(IMicrosoft365AccountComponentServiceFactory microsoft365AccountComponentServiceFactory
            , ISyncAccountProgressServiceFactory syncAccountProgressServiceFactory
            , ISyncAccountEventService syncAccountEventService
            , IMicrosoft365EmailSendService microsoft365EmailSendService
            , IEmailSyncEventService emailSyncEventService
            , IUserLicenseService userLicenseService)
        {
            this.microsoft365AccountComponentServiceFactory = microsoft365AccountComponentServiceFactory;
            this.syncAccountProgressServiceFactory = syncAccountProgressServiceFactory;
            this.syncAccountEventService = syncAccountEventService;
            this.microsoft365EmailSendService = microsoft365EmailSendService;
            this.emailSyncEventService = emailSyncEventService;
            this.userLicenseService = userLicenseService;
            this.syncServices = new Dictionary<Guid, AccountSyncEntry>();
        }

        public async Task RefreshMicrosoft365Account(IList<Microsoft365Account> microsoft365Accounts)
        {
            // Awaiting a completed task does not yield, so the whole method runs synchronously and
            // blocks on every Stop and Start wait inside it.
            await Task.CompletedTask;
            // A null list is treated as empty, which makes this pass stop and remove every stored
            // entry.
            microsoft365Accounts = microsoft365Accounts ?? new List<Microsoft365Account> { };
            IDictionary<Guid, Microsoft365Account> newAccounts = new Dictionary<Guid, Microsoft365Account> { };
            foreach (var account in microsoft365Accounts)
            {
                // Loads the owner's license once per account, before the lock is taken.
                if (this.HasOnlyLocalSyncApiFunction(account.OwnerId))
                {
                    // Add throws on a duplicate account id in the input, before any stored service
                    // is touched.
                    newAccounts.Add(account.Id, account);
                }
            }
            lock (this)
            {
                // ToList takes a copy of the keys so that entries can be removed while looping.
                foreach (var key in this.syncServices.Keys.ToList())
                {
                    if (!newAccounts.ContainsKey(key))
                    {
                        var targetService = this.syncServices[key];
                        // Stop is awaited before the sender is disposed and the entry is removed,
                        // so a removed account keeps no running service.
                        targetService.SyncService.Stop().Wait();
                        targetService.EmailSendService.Dispose();
                        this.syncServices.Remove(key);
                    }
                }
                foreach (var newAccount in newAccounts.Values)
                {
                    if (this.syncServices.TryGetValue(newAccount.Id, out var targetService))
                    {
                        // Example: a stored Version of 3 and an incoming 3 keep the running
                        // services; an incoming 4 stops, disposes and replaces them.
                        if (targetService.Version == newAccount.Version)
                        {
                            continue;
                        }
                        else
                        {
                            targetService.SyncService.Stop().Wait();
                            targetService.EmailSendService.Dispose();
                            this.syncServices.Remove(newAccount.Id);
                        }
                    }
                    // If creation or start throws, the exception leaves the lock and the rest of
                    // the list is skipped; an account whose old entry was just removed for a
                    // version change is then left without one.
                    var syncService = this.CreateSyncService(newAccount);
                    IMicrosoft365AccountEmailSendService emailSendService;
                    try
                    {
                        emailSendService = this.CreateEmailSendService(newAccount);
                    }
                    catch
                    {
                        // Stops the already-started sync service so it is not left running without
                        // an entry; throw rethrows the original exception.
                        syncService.Stop().Wait();
                        throw;
                    }
                    targetService = new AccountSyncEntry
                    {
                        Version = newAccount.Version,
                        SyncService = syncService,
                        EmailSendService = emailSendService,
                    };
                    this.syncServices[newAccount.Id] = targetService;
                }
            }
        }

        /// <summary>
        /// All three JalneLix subscription services share one event service with the returned sync
        /// service. The service is started before it is returned, so callers only ever store
        /// running services.
        /// </summary>
        private IMicrosoft365AccountSyncService CreateSyncService(Microsoft365Account microsoft365Account)
        {
            // A new event service is created on each call, so each account gets its own, while
            // syncAccountEventService is shared by all accounts.
            var syncEventService = new Microsoft365AccountEventService();
            // Each plain subscription service goes into the list and is also passed to its
            // matching JalneLix creator.
            var emailSubscriptionService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountSubscriptionService(microsoft365Account);
            var contactSubscriptionService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountContactSubscriptionService(microsoft365Account);
            var calendarSubscriptionService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountCalendarSubscriptionService(microsoft365Account);
            var emailJalneLixSubscriptionService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountEmailJalneLixSubscriptionService(microsoft365Account, emailSubscriptionService, syncEventService);
            var contactJalneLixSubscriptionService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountContactJalneLixSubscriptionService(microsoft365Account, contactSubscriptionService, syncEventService);
            var calendarJalneLixSubscriptionService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountCalendarJalneLixSubscriptionService(microsoft365Account, calendarSubscriptionService, syncEventService);
            var contactRefreshService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountContactRefreshService(microsoft365Account);
            var emailRefreshService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountEmailRefreshService(microsoft365Account);
            var calendarRefreshService = microsoft365AccountComponentServiceFactory.CreateMicrosoft365AccountCalendarRefreshService(microsoft365Account);
            // The progress service is fetched from its factory by account id.
            var accountProgressService = this.syncAccountProgressServiceFactory.Get(microsoft365Account.Id);
            var syncService = new Microsoft365AccountSyncService(
                microsoft365Account
                , new List<IDefaultAccountComponentService>
                {
                    emailSubscriptionService, 
                    contactSubscriptionService, 
                    calendarSubscriptionService, 
                    emailJalneLixSubscriptionService, 
                    contactJalneLixSubscriptionService, 
                    calendarJalneLixSubscriptionService, 
                    contactRefreshService, 
                    emailRefreshService, 
                    calendarRefreshService
                }
                , accountProgressService
                , this.syncAccountEventService
                , syncEventService
            );
            // Blocks until the start finishes, so a start failure is thrown to
            // RefreshMicrosoft365Account.
            syncService.Start().Wait();
            return syncService;
        }

        private IMicrosoft365AccountEmailSendService CreateEmailSendService(Microsoft365Account microsoft365Account)
        {
            var syncService = new Microsoft365AccountEmailSendService(microsoft365Account, this.emailSyncEventService, this.microsoft365EmailSendService);
            // Init runs before the sender is returned, so stored senders are already initialised.
            syncService.Init();
            return syncService;
        }

        private bool HasOnlyLocalSyncApiFunction(Guid userId)
        {
            var useLicense = this.userLicenseService.LoadByUserId(userId).ClientLicense;
            // Returns true whenever UseLocalSyncApi is among the features, whatever other features
            // are present.
            return useLicense.ClientFeatureTypes.Contains(ClientFeatureType.UseLocalSyncApi);
        }

        /// <summary>
        /// Per-account record; Version holds the account's version when the services were built and
        /// is compared on each refresh to detect a change.
        /// </summary>
        private class AccountSyncEntry
        {
            public int Version { get; set; }
            public IMicrosoft365AccountSyncService SyncService { get; set; }
            public IMicrosoft365AccountEmailSendService EmailSendService { get; set; }
        }
    }
}
