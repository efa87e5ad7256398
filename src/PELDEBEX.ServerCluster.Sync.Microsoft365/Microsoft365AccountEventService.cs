/*
 * Relays contact, calendar and email sync requests. Each Trigger method raises its matching event
 * synchronously on the caller's thread.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountEventService : IMicrosoft365AccountEventService
    {
        public event Action? ContactSyncEvent;

        public void TriggerContactSyncEvent()
        {
            // With no subscribers the event is null, and the call does nothing.
            ContactSyncEvent?.Invoke();
        }

        public event Action? CalendarSyncEvent;

        public void TriggerCalendarSyncEvent()
        {
            CalendarSyncEvent?.Invoke();
        }

        public event Action? EmailSyncEvent;
        public void TriggerEmailSyncEvent()
        {
            EmailSyncEvent?.Invoke();
        }
    }
}
