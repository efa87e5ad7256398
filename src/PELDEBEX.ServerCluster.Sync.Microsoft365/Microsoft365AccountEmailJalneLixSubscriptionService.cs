/*
 * Keeps a push connection for the account's mailbox alive by running every 10 seconds with
 * automatic sync on and asking the subscription service to reconnect. The same subscription info
 * object is passed on every run, so whatever the reconnect stores there lasts between runs,
 * including the hub connection that Dispose later stops. A true result raises ReconnectEvent, and
 * a thrown error is logged and raises ConnectErrorEvent. Pushed "ReceivedEvent" batches go to
 * OnReceivedEvent, which starts an email sync through the account event service.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountEmailJalneLixSubscriptionService : IMicrosoft365AccountEmailJalneLixSubscriptionService
    {
        private Module.Microsoft365Account _account;

        private IMicrosoft365JalneLixSubscriptionService _microsoft365JalneLixSubscriptionService;

        private IMicrosoft365AccountEventService _microsoft365AccountEventService;

        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Created once in the constructor and never replaced, so each Run hands ReConnect the same
        /// instance.
        /// </summary>
        private readonly Microsoft365JalneLixSubscriptionInfo _jalneLixSubscriptionInfo;

        public Microsoft365AccountEmailJalneLixSubscriptionService(Module.Microsoft365Account microsoft365Account, IMicrosoft365JalneLixSubscriptionService microsoft365JalneLixSubscriptionService, IMicrosoft365AccountEventService microsoft365AccountEventService)
        {
            _account = microsoft365Account;
            _microsoft365JalneLixSubscriptionService = microsoft365JalneLixSubscriptionService;
            _microsoft365AccountEventService = microsoft365AccountEventService;
            _jalneLixSubscriptionInfo = new Microsoft365JalneLixSubscriptionInfo();
        }

        public string Name => "邮箱请求重连";

        public int Index => 1;

        public bool AutoSync => true;

        public TimeSpan Interval => TimeSpan.FromSeconds(10);

        public Task Initialize()
        {
            return Task.CompletedTask;
        }

        public async Task Run(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
        {
            try
            {
                // The map ties the hub method name "ReceivedEvent" to OnReceivedEvent, so pushed
                // batches for that name come back into this class.
                var result = await _microsoft365JalneLixSubscriptionService.ReConnect(_jalneLixSubscriptionInfo, _account.EmailAddress,
                    new Dictionary<string, Action<IList<MicrosoftHubMessage>>>
                    {
                        { "ReceivedEvent", OnReceivedEvent }
                    });
                // A false result raises neither event, so listeners only hear about a successful
                // reconnect or a thrown failure.
                if (result)
                {
                    ReconnectEvent?.Invoke();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "创建邮件MS Graph服务推送失败");
                // The exception is not rethrown, so callers learn of the failure only through this
                // event and the log.
                ConnectErrorEvent?.Invoke();
            }
        }

        public async Task Dispose()
        {
            try
            {
                // The connection is null if no reconnect ever stored one, and then there is
                // nothing to stop.
                if (_jalneLixSubscriptionInfo.HubConnection is not null)
                {
                    await _jalneLixSubscriptionInfo.HubConnection.StopAsync();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"关闭邮箱平台推送失败");
            }
        }

        public event Action ReconnectEvent;

        public event Action ConnectErrorEvent;

        private void OnReceivedEvent(IList<MicrosoftHubMessage> messages)
        {
            try
            {
                if (messages is null)
                {
                    return;
                }
                // One sync is started per batch, not per message: a batch of three messages with
                // one of type Message starts one sync, and a batch with none starts nothing.
                if(messages.Any(x => x.MessageType == MessageType.Message))
                {
                    _microsoft365AccountEventService.TriggerEmailSyncEvent();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed here so they don't escape into whatever code
                // invoked the handler.
                _logger.LogError(ex, $"邮箱平台推送事件处理异常");
            }
        }
    }
}
