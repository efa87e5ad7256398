/*
 * Adapts the shared entity state service to Microsoft 365 calendar sync so each newly created sync
 * state records the email address of the account being synced.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using Sync.Import;
    using Module;
    using PELDEBEX.ServerCluster.Sync.Integration;

    public class Microsoft365CalendarSyncEngineEntityStateService : 
        DefaultSyncEngineEntityStateService<System.Guid, JalneLixCalendarHeader, string, Microsoft365EventHeader, 
            Microsoft365CalendarSyncEntityState, JalneLixCalendarSyncHeaderInfo, Microsoft365CalendarSyncHeaderInfo, 
            Microsoft365CalendarSyncInfo>, IMicrosoft365CalendarSyncEngineEntityStateService
    {
        /// <summary>
        /// Narrows the base account by a cast, so reading it throws InvalidCastException if the
        /// base account is not a Microsoft365Account.
        /// </summary>
        private Microsoft365Account Account => (Microsoft365Account)base.Account;

        public Microsoft365CalendarSyncEngineEntityStateService(IMicrosoft365CalendarSyncEntityStateService syncEntityStateService) :
            base(syncEntityStateService)
        {
        }

        public override Microsoft365CalendarSyncEntityState CreateNewSyncEntityState()
        {
            var syncEntityState = base.CreateNewSyncEntityState();
            // The base state is created first, and only the user name is filled in here.
            syncEntityState.UserName = Account.EmailAddress;
            return syncEntityState;
        }
    }
}
