/*
 * Account sync service that starts a full sync whenever the Microsoft 365 event service raises a
 * contact, calendar or email sync event. All three handlers make the same StartSync call with this
 * class name, so the kind of change is not passed on. The subscriptions are made in the
 * constructor and are not removed within this class.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountSyncService : DefaultAccountSyncService, IMicrosoft365AccountSyncService
    {
     

        public Microsoft365AccountSyncService(AccountBase account, IReadOnlyList<IDefaultAccountComponentService> accountComponentServices
            , ISyncAccountProgressService syncAccountProgressService,
            ISyncAccountEventService syncAccountEventService,
            IMicrosoft365AccountEventService microsoft365AccountEventService
            ) : base(account, accountComponentServices, syncAccountProgressService, syncAccountEventService)
        {
            microsoft365AccountEventService.ContactSyncEvent += OnContactSyncEvent;
            microsoft365AccountEventService.CalendarSyncEvent += OnCalendarSyncEvent;
            microsoft365AccountEventService.EmailSyncEvent+=OnEmailSyncEvent;
        }

        private void OnContactSyncEvent()
        {
            StartSync(nameof(Microsoft365AccountSyncService));
        }
        private void OnCalendarSyncEvent()
        {
            StartSync(nameof(Microsoft365AccountSyncService));
        }

        private void OnEmailSyncEvent()
        {
            StartSync(nameof(Microsoft365AccountSyncService));
        }
    }
}
