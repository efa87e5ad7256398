/*
 * Raises EmailSendEventArgsEvent synchronously for each trigger call and does nothing when no
 * handler is subscribed.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    public class EmailSyncEventService : IEmailSyncEventService, IEmailSyncEventTriggerService
    {
        public event Action<EmailSendEventArgs> EmailSendEventArgsEvent;

        public void TriggerEmailSendEvent(EmailSendEventArgs emailSendEventArgs)
        {
            EmailSendEventArgsEvent?.Invoke(emailSendEventArgs);
        }
    }
}
