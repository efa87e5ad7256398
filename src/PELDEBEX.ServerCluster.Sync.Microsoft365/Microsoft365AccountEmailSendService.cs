/*
 * Forwards email-send requests from the shared event service to the Microsoft 365 send service for
 * one account. Init subscribes and Dispose unsubscribes, so the two calls must be paired. Events
 * for other accounts are ignored. For this account, the send task is stored on the event args
 * rather than awaited here.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountEmailSendService : IMicrosoft365AccountEmailSendService
    {
        private readonly Module.Microsoft365Account _account;

        private readonly IEmailSyncEventService _emailSyncEventService;

        private readonly IMicrosoft365EmailSendService _microsoft365EmailSendService;

        public Microsoft365AccountEmailSendService(Module.Microsoft365Account microsoft365Account, IEmailSyncEventService emailSyncEventService, IMicrosoft365EmailSendService microsoft365EmailSendService)
        {
            _account = microsoft365Account;
            _emailSyncEventService = emailSyncEventService;
            _microsoft365EmailSendService = microsoft365EmailSendService;
        }

        public void Init()
        {
            _emailSyncEventService.EmailSendEventArgsEvent += OnEmailSendEventArgs;
        }

        public void Dispose()
        {
            _emailSyncEventService.EmailSendEventArgsEvent -= OnEmailSendEventArgs;
        }

        private void OnEmailSendEventArgs(EmailSendEventArgs e)
        {
            // Every account instance receives every event, so this Id check ensures only the
            // matching instance sets HandlingTask.
            if (_account.Id != e.AccountId)
            {
                return;
            }
            
            e.HandlingTask = HandleSend(e.EmlFilePath);
        }

        private async Task HandleSend(string emlFilePath)
        {
            // Sends with the account's Token.Id, not the account Id used for filtering above.
            await _microsoft365EmailSendService.SendEmail(_account.Token.Id, emlFilePath);
        }
    }
}
