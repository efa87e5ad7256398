/*
 * Keeps a push connection open for the account's calendar change messages and turns those messages
 * into sync work. Each Run asks the subscription service to reconnect. It passes the shared info
 * object, the mailbox address and a handler map that binds "ReceiveMessage" to OnReceiveMessage.
 * Incoming deletions are queued by id in the delete-item service, and any event-type message
 * triggers one calendar sync. Reconnect success and failure are reported through the two events.
 * Dispose stops the hub connection held in the info object.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Graph;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountCalendarJalneLixSubscriptionService : IMicrosoft365AccountCalendarJalneLixSubscriptionService
    {
        #region [ Fields ]

        /// <summary>
        /// Connection state handed to ReConnect on every Run; Dispose stops the HubConnection it
        /// holds, so the same instance has to live for the whole service lifetime.
        /// </summary>
        private readonly Microsoft365JalneLixSubscriptionInfo m_info;
        private readonly Microsoft365Account m_microsoft365Account;
        private readonly IMicrosoft365JalneLixSubscriptionService m_microsoft365JalneLixSubscriptionService;
        private readonly IMicrosoft365AccountEventService m_microsoft365AccountEventService;
        private readonly IMicrosoft365AccountCalendarDeleteItemService m_microsoft365AccountCalendarDeleteItemService;
        private static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        #endregion

        #region [ Constructors ]

        public Microsoft365AccountCalendarJalneLixSubscriptionService(
            Microsoft365Account microsoft365Account, 
            IMicrosoft365JalneLixSubscriptionService microsoft365JalneLixSubscriptionService,
            IMicrosoft365AccountEventService microsoft365AccountEventService,
            IMicrosoft365AccountCalendarDeleteItemService microsoft365AccountCalendarDeleteItemService)
        {
            m_microsoft365Account = microsoft365Account;
            m_microsoft365JalneLixSubscriptionService = microsoft365JalneLixSubscriptionService;
            m_microsoft365AccountEventService = microsoft365AccountEventService;
            m_microsoft365AccountCalendarDeleteItemService = microsoft365AccountCalendarDeleteItemService;
            m_info = new Microsoft365JalneLixSubscriptionInfo();
        }

        #endregion

        #region [ IMicrosoft365AccountCalendarJalneLixSubscriptionService ]

        public string Name => nameof(IMicrosoft365AccountCalendarJalneLixSubscriptionService);

        public int Index => 1;

        public bool AutoSync => true;

        public TimeSpan Interval => TimeSpan.FromSeconds(10);

        public Task Initialize()
        {
            return Task.CompletedTask;
        }

        public async Task Run(IExtendProgress<AsyncRequestProgress> progress, System.Threading.CancellationToken token)
        {
            try
            {
                // A true result from ReConnect raises ReconnectEvent. Any exception is logged and
                // turned into ConnectErrorEvent instead of propagating, so Run itself does not
                // fault on connection errors.
                if (await m_microsoft365JalneLixSubscriptionService.ReConnect(
                        m_info, 
                        m_microsoft365Account.EmailAddress, 
                        new Dictionary<string, Action<IList<MicrosoftHubMessage>>>() { { "ReceiveMessage", OnReceiveMessage } }))
                {
                    ReconnectEvent?.Invoke();
                }
            }
            catch (Exception e)
            {
                m_logger.LogError(e, "Error ReConnect JalneLix computer events");
                ConnectErrorEvent?.Invoke();
            }
        }
        public async Task Dispose()
        {
            // HubConnection is null until a connection has been made, so Dispose before any Run
            // does nothing. A failing stop is logged and swallowed.
            if (m_info.HubConnection != null)
            {
                try
                {
                    await m_info.HubConnection.StopAsync();
                }
                catch (Exception e)
                {
                    m_logger.LogError(e, "Error Stop JalneLix connection");
                }
            }
        }

        public event Action ReconnectEvent;
        public event Action ConnectErrorEvent;

        /// <summary>
        /// Handler registered under "ReceiveMessage"; a null batch is ignored and any exception is
        /// logged rather than thrown back to the caller.
        /// </summary>
        private void OnReceiveMessage(IList<MicrosoftHubMessage> messages)
        {
            try
            {
                if(messages == null)
                    return;

                bool hasEventMessage = false;
                foreach (var message in messages)
                {
                    // The flag stays true once set, so one batch triggers at most one sync. For
                    // example, three event messages with one deletion give one AddDeletedItem call
                    // and one TriggerCalendarSyncEvent call.
                    if (!hasEventMessage)
                        hasEventMessage = message.MessageType == MessageType.Event;

                    // Only deletions are recorded, by ResourceId; created or updated events are
                    // picked up by the triggered sync alone.
                    if (message.MessageType == MessageType.Event && message.ChangeType == ChangeType.Deleted)
                    {
                        string eventId = message.ResourceId;

                        m_microsoft365AccountCalendarDeleteItemService.AddDeletedItem(eventId);
                    }
                }
                

                if (hasEventMessage)
                {
                    m_microsoft365AccountEventService.TriggerCalendarSyncEvent();
                }
            }
            catch (Exception e)
            {
                m_logger.LogError(e, "Error on receive message from JalneLix");
            }
        }

        #endregion
    }
}
