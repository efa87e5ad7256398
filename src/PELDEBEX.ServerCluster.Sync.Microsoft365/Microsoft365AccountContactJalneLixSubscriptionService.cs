/*
 * Keeps a live notification connection open for one Microsoft 365 account's contacts and turns
 * incoming change notifications into contact sync work. Each Run asks the shared subscription
 * service to reconnect using this instance's subscription info, and registers the dispatch handler
 * under the "changenotificationreceived" key. It then reports the outcome through ReconnectEvent
 * or ConnectErrorEvent. The dispatch handler passes deleted contact ids to the delete-item service
 * and asks the account event service for a contact sync. Dispose stops whatever hub connection the
 * subscription info holds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Microsoft.Extensions.Logging;
using Exception = System.Exception;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    
    public class Microsoft365AccountContactJalneLixSubscriptionService : IMicrosoft365AccountContactJalneLixSubscriptionService
    {
        private readonly Microsoft365Account m_microsoft365Account;

        private readonly IMicrosoft365JalneLixSubscriptionService m_jalneLixSubscriptionService;
        private readonly IMicrosoft365AccountEventService m_accountEventService;
        private readonly IMicrosoft365AccountContactDeleteItemService m_contactDeleteItemService;
        private static readonly ILogger s_logger;

        /// <summary>
        /// Created once per instance and passed to every ReConnect call, so reconnect attempts and
        /// Dispose all work on the same connection state.
        /// </summary>
        private readonly Microsoft365JalneLixSubscriptionInfo m_subscriptionInfo;

        static Microsoft365AccountContactJalneLixSubscriptionService()
        {
            s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }
        
        public Microsoft365AccountContactJalneLixSubscriptionService(
            Microsoft365Account microsoft365Account,
            IMicrosoft365JalneLixSubscriptionService microsoft365JalneLixSubscriptionService,
            IMicrosoft365AccountEventService microsoft365AccountEventService,
            IMicrosoft365AccountContactDeleteItemService microsoft365AccountContactDeleteItemService)
        {
            this.m_microsoft365Account = microsoft365Account;
            this.m_jalneLixSubscriptionService = microsoft365JalneLixSubscriptionService;
            this.m_accountEventService = microsoft365AccountEventService;
            this.m_contactDeleteItemService = microsoft365AccountContactDeleteItemService;
            this.m_subscriptionInfo = new Microsoft365JalneLixSubscriptionInfo();
        }

        public string Name => "Microsoft365AccountContactJalneLixSubscriptionService";
        /// <summary>
        /// Fixed ordering index and an always-on schedule: the host may call Run roughly every ten
        /// seconds whether or not the account enables auto sync.
        /// </summary>
        public int Index => 1;
        public bool AutoSync => true;
        public TimeSpan Interval => TimeSpan.FromSeconds(10);

        public Task Initialize()
        {
            return Task.CompletedTask;
        }

        public event Action ReconnectEvent;

        public async Task Run(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
        {
            try
            {
                // The handler map routes only the "changenotificationreceived" message name to the
                // dispatch method. A false result is treated as "nothing to announce", not as an
                // error.
                bool isSuccess =
                    await m_jalneLixSubscriptionService.ReConnect(m_subscriptionInfo, m_microsoft365Account.EmailAddress!, new Dictionary<string, Action<IList<MicrosoftHubMessage>>>
                    {
                        { "changenotificationreceived", Microsoft365JalneLixSubscriptionHubOnDispatch }
                    });
                if (isSuccess)
                {
                    ReconnectEvent?.Invoke();
                }
            }
            catch (Exception ex)
            {
                // Any exception from ReConnect is logged and reported through ConnectErrorEvent
                // instead of being thrown, so the caller's Run loop keeps going.
                s_logger.LogError(ex, "JalneLix changenotificationreceived连接服务器异常");
                ConnectErrorEvent?.Invoke();
            }
        }

        public async Task Dispose()
        {
            // Without a hub connection on the subscription info there is nothing to stop. Stop
            // failures are logged and swallowed so Dispose itself never throws from StopAsync.
            if (m_subscriptionInfo.HubConnection != null)
            {
                try
                {
                    await m_subscriptionInfo.HubConnection.StopAsync();
                }
                catch (Exception ex)
                {
                    s_logger.LogError(ex, "Microsoft365JalneLixSubscriptionHub stop error");
                }
            }
        }

        public event Action ConnectErrorEvent;
        
        private void Microsoft365JalneLixSubscriptionHubOnDispatch(IList<MicrosoftHubMessage> notifications)
        {
            try
            {
                if (notifications == null)
                {
                    return;
                }
                bool hasContactMessage = false;
                foreach (MicrosoftHubMessage notification in notifications)
                {
                    // One contact notification of any change type is enough to request a sync. For
                    // example, for [Contact Updated, Event Deleted, Contact Deleted "a"], only "a"
                    // is recorded as deleted, and the sync is triggered once after the loop.
                    if (hasContactMessage == false)
                    {
                        hasContactMessage = notification.MessageType == MessageType.Contact;
                    }
                    if (notification.MessageType != MessageType.Contact || notification.ChangeType != ChangeType.Deleted)
                    {
                        continue;
                    }
                    string resourceId = notification.ResourceId!;
                    m_contactDeleteItemService.AddDeletedItem(resourceId);
                }

                // The sync is triggered after all deletions are recorded, so it can take them into
                // account. If an exception stops the loop, earlier deletions stay recorded but no
                // sync is triggered.
                if (hasContactMessage)
                {
                    m_accountEventService.TriggerContactSyncEvent();
                }
            }
            catch (Exception ex)
            {
                s_logger.LogError(ex, "Microsoft365AccountContactJalneLixSubscriptionService.Microsoft365JalneLixSubscriptionHubOnDispatch");
            }
        }
    }
}
