/*
 * Builds per-account Microsoft365 sync services by tying one Microsoft365Account to a new
 * subscription, JalneLix subscription or refresh service. The constructor receives the shared
 * services once and keeps them in fields. Each Create method then passes only the subset that its
 * service type needs. Every call builds a new object and nothing is cached, so the factory itself
 * holds no per-account state. The JalneLix methods also take an account event service from the
 * caller, so that object must exist before those methods are called.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Microsoft365 계정별 동기화 서비스 생성
    /// </summary>
    public class Microsoft365AccountComponentServiceFactory : IMicrosoft365AccountComponentServiceFactory
    {
        /// <summary>
        /// Every shared dependency below is assigned once in the constructor and passed by
        /// reference into each created object, so all services built by one factory share the same
        /// instances.
        /// </summary>
        private ISyncPersistentService _syncPersistentService;
        /// <summary>
        /// Used only by the email, contact and calendar subscription services, which all receive
        /// the same four dependencies.
        /// </summary>
        private IMicrosoft365SubscriptionService _microsoft365SubscriptionService;
        /// <summary>
        /// Given to all three JalneLix subscription services, together with the caller's account
        /// event service.
        /// </summary>
        private IMicrosoft365JalneLixSubscriptionService _microsoft365JalneLixSubscriptionService;
        private IMicrosoft365EmailSyncService _microsoft365EmailSyncService;
        private IMicrosoft365SyncTempFolderService _microsoft365SyncTempFolderService;
        private IMicrosoft365ContactSyncService _microsoft365ContactSyncService;
        private IMicrosoft365CalendarSyncService _microsoft365CalendarSyncService;
        /// <summary>
        /// The two delete-item services go only to the calendar and contact JalneLix services, each
        /// to its own kind; the email JalneLix service receives neither.
        /// </summary>
        private IMicrosoft365AccountCalendarDeleteItemService _microsoft365AccountCalendarDeleteItemService;
        private IMicrosoft365AccountContactDeleteItemService _microsoft365AccountContactDeleteItemService;
        /// <summary>
        /// Passed only to the three plain subscription services; the JalneLix services get their
        /// event service as a method argument instead.
        /// </summary>
        private ISyncAccountEventService _syncAccountEventService;
        public Microsoft365AccountComponentServiceFactory(
            ISyncPersistentService syncPersistentService,
            IMicrosoft365SubscriptionService microsoft365SubscriptionService,
            IMicrosoft365JalneLixSubscriptionService microsoft365JalneLixSubscriptionService,

            IMicrosoft365EmailSyncService microsoft365EmailSyncService,
            IMicrosoft365SyncTempFolderService microsoft365SyncTempFolderService,
            IMicrosoft365ContactSyncService microsoft365ContactSyncService,
            IMicrosoft365CalendarSyncService microsoft365CalendarSyncService,

            IMicrosoft365AccountCalendarDeleteItemService microsoft365AccountCalendarDeleteItemService,
            IMicrosoft365AccountContactDeleteItemService microsoft365AccountContactDeleteItemService,

            ISyncAccountEventService syncAccountEventService
        )
        {
            // Arguments are stored as given, with no null checks.
            _syncPersistentService = syncPersistentService;
            _microsoft365SubscriptionService = microsoft365SubscriptionService;
            _microsoft365JalneLixSubscriptionService = microsoft365JalneLixSubscriptionService;

            _microsoft365EmailSyncService = microsoft365EmailSyncService;
            _microsoft365SyncTempFolderService = microsoft365SyncTempFolderService;
            _microsoft365ContactSyncService = microsoft365ContactSyncService;
            _microsoft365CalendarSyncService = microsoft365CalendarSyncService;

            _microsoft365AccountCalendarDeleteItemService = microsoft365AccountCalendarDeleteItemService;
            _microsoft365AccountContactDeleteItemService = microsoft365AccountContactDeleteItemService;

            _syncAccountEventService = syncAccountEventService;
        }

        /// <summary>
        /// 계정별 Microsoft365AccountSubscriptionService 생성
        /// </summary>
        public IMicrosoft365AccountEmailSubscriptionService
            CreateMicrosoft365AccountSubscriptionService(Microsoft365Account microsoft365Account)
        {
            // Each call creates a separate instance, so calling this twice for one account yields
            // two independent email subscription services.
            return new Microsoft365AccountEmailSubscriptionService(microsoft365Account,
                _syncPersistentService, _microsoft365SubscriptionService, _syncAccountEventService);
        }

        public IMicrosoft365AccountContactSubscriptionService
            CreateMicrosoft365AccountContactSubscriptionService(Microsoft365Account microsoft365Account)
        {
            return new Microsoft365AccountContactSubscriptionService(microsoft365Account,
                _syncPersistentService, _microsoft365SubscriptionService, _syncAccountEventService);
        }

        public IMicrosoft365AccountCalendarSubscriptionService
            CreateMicrosoft365AccountCalendarSubscriptionService(Microsoft365Account microsoft365Account)
        {
            return new Microsoft365AccountCalendarSubscriptionService(microsoft365Account,
                _syncPersistentService, _microsoft365SubscriptionService, _syncAccountEventService);
        }

        /// <summary>
        /// The account event service comes from the caller rather than from a field, so every
        /// JalneLix service uses whatever event object the caller built for that account.
        /// </summary>
        public IMicrosoft365AccountEmailJalneLixSubscriptionService
            CreateMicrosoft365AccountEmailJalneLixSubscriptionService(Microsoft365Account microsoft365Account, 
            IMicrosoft365AccountEmailSubscriptionService microsoft365AccountEmailSubscriptionService, 
            IMicrosoft365AccountEventService microsoft365AccountEventService)
        {
            return new Microsoft365AccountEmailJalneLixSubscriptionService(microsoft365Account,
                _microsoft365JalneLixSubscriptionService, microsoft365AccountEventService);
        }

        public IMicrosoft365AccountContactJalneLixSubscriptionService
            CreateMicrosoft365AccountContactJalneLixSubscriptionService(Microsoft365Account microsoft365Account, 
            IMicrosoft365AccountContactSubscriptionService microsoft365AccountContactSubscriptionService, 
            IMicrosoft365AccountEventService microsoft365AccountEventService)
        {
            // Unlike the email variant, the contact variant also receives the contact delete-item
            // service as its fourth argument.
            return new Microsoft365AccountContactJalneLixSubscriptionService(microsoft365Account,
                _microsoft365JalneLixSubscriptionService, microsoft365AccountEventService, 
                _microsoft365AccountContactDeleteItemService);
        }

        public IMicrosoft365AccountCalendarJalneLixSubscriptionService
            CreateMicrosoft365AccountCalendarJalneLixSubscriptionService(Microsoft365Account microsoft365Account, 
            IMicrosoft365AccountCalendarSubscriptionService microsoft365AccountCalendarSubscriptionService, 
            IMicrosoft365AccountEventService microsoft365AccountEventService)
        {
            // Mirrors the contact variant, but passes the calendar delete-item service.
            return new Microsoft365AccountCalendarJalneLixSubscriptionService(microsoft365Account,
                _microsoft365JalneLixSubscriptionService, microsoft365AccountEventService, 
                _microsoft365AccountCalendarDeleteItemService);
        }


        /// <summary>
        /// Each refresh service is built from the account and the sync service of its own kind
        /// only.
        /// </summary>
        public IMicrosoft365AccountContactRefreshService
            CreateMicrosoft365AccountContactRefreshService(Microsoft365Account microsoft365Account)
        {
            return new Microsoft365AccountContactRefreshService(microsoft365Account,
                _microsoft365ContactSyncService);
        }

        public IMicrosoft365AccountEmailRefreshService
            CreateMicrosoft365AccountEmailRefreshService(Microsoft365Account microsoft365Account)
        {
            // The email refresh service is the only refresh service that also receives the temp
            // folder service.
            return new Microsoft365AccountEmailRefreshService(microsoft365Account,
                _microsoft365EmailSyncService, _microsoft365SyncTempFolderService);
        }

        public IMicrosoft365AccountCalendarRefreshService
            CreateMicrosoft365AccountCalendarRefreshService(Microsoft365Account microsoft365Account)
        {
            return new Microsoft365AccountCalendarRefreshService(microsoft365Account,
                _microsoft365CalendarSyncService);
        }
    }
}
