/*
 * Periodically runs a full contact sync for one Microsoft 365 account by handing the base
 * component's account to the contact sync service. Scheduling, progress and cancellation come
 * through the base class, which calls Sync.
 */
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    
    public class Microsoft365AccountContactRefreshService : DefaultAccountAsyncComponentService, IMicrosoft365AccountContactRefreshService
    {
        private readonly Microsoft365Account m_microsoft365Account;
        private readonly IMicrosoft365ContactSyncService m_contactSyncService;

        public Microsoft365AccountContactRefreshService(Microsoft365Account microsoft365Account, IMicrosoft365ContactSyncService contactSyncService) : base(microsoft365Account)
        {
            m_microsoft365Account = microsoft365Account;
            m_contactSyncService = contactSyncService;
        }
        
        
        public override int Index => 101;
        /// <summary>
        /// Follows the account's own auto-sync setting, unlike the notification service, which
        /// always runs.
        /// </summary>
        public override bool AutoSync => m_microsoft365Account.AutoSync;


        protected override Task Sync(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
        {
            // Passes the base class's Account rather than the stored field. The progress and token
            // are forwarded unchanged.
            return m_contactSyncService.Sync(Account, progress, token);
        }
    }
}
