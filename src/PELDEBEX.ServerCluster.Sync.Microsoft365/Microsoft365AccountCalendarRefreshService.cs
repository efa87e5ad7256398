/*
 * Runs a calendar sync for one Microsoft 365 account as an account component. Sync forwards the
 * base class's Account, the progress reporter and the cancellation token to the calendar sync
 * service. Automatic syncing follows the account's own AutoSync setting instead of being fixed.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountCalendarRefreshService : DefaultAccountAsyncComponentService, IMicrosoft365AccountCalendarRefreshService
    {
        #region [ Fields ]

        private readonly Microsoft365Account m_microsoft365Account;
        private readonly IMicrosoft365CalendarSyncService m_microsoft365CalendarSyncService;

        #endregion

        public Microsoft365AccountCalendarRefreshService(Microsoft365Account microsoft365Account, IMicrosoft365CalendarSyncService microsoft365CalendarSyncService) : base(microsoft365Account)
        {
            m_microsoft365Account = microsoft365Account;
            m_microsoft365CalendarSyncService = microsoft365CalendarSyncService;
        }

        #region [ IMicrosoft365AccountCalendarRefreshService ]

        public override int Index => 101;

        public override bool AutoSync => m_microsoft365Account.AutoSync;

        /// <summary>
        /// Passes the base class's Account property, not the m_microsoft365Account field, to the
        /// sync service.
        /// </summary>
        protected override System.Threading.Tasks.Task Sync(Integration.IExtendProgress<Utils.Common.AsyncRequestProgress> progress, System.Threading.CancellationToken token)
        {
            return m_microsoft365CalendarSyncService.Sync(Account, progress, token);
        }

        #endregion
    }
}
