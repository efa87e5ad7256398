/*
 * Sends an email by raising the send event through the trigger service and returning whatever task
 * a subscribed handler placed on the event arguments.
 */
using System;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    public class SyncAccountEmailSendService : ISyncAccountEmailSendService
    {
        private readonly IEmailSyncEventTriggerService _emailSyncEventTriggerService;

        public SyncAccountEmailSendService(IEmailSyncEventTriggerService emailSyncEventTriggerService)
        {
            _emailSyncEventTriggerService = emailSyncEventTriggerService;
        }

        public Task SendEmail(Guid accountId, string emlFilePath)
        {
            var emailSendEventArgs = new EmailSendEventArgs(accountId, emlFilePath);
            _emailSyncEventTriggerService.TriggerEmailSendEvent(emailSendEventArgs);
            // Handlers run inside the trigger call, so one must set HandlingTask before returning;
            // if none is subscribed or none sets it, this throws.
            if (emailSendEventArgs.HandlingTask == null)
            {
                throw new ApplicationException("Handling task not set");
            }

            return emailSendEventArgs.HandlingTask;
        }
    }
}
