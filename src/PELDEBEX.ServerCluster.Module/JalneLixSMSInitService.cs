/*
 * Starts the JalneLixSMS message connection and wires received messages to the monitor. The
 * constructor chains listeners: the message event service hands events of the received-event
 * service's type to that service, which calls Handle here, which forwards them to the monitor. A
 * connected callback is registered as well. On each connection, records of previously failed
 * received messages are loaded, replayed to the monitor and then deleted. Init must be called to
 * start the connection, and it returns early when no access key is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class JalneLixSMSInitService : IJalneLixSMSInitService
    {
        private readonly ILogger _logger;
        private readonly IJalneLixSMSMessageReceivedEventMonitor _jalneLixSMSMessageReceivedEventMonitor;
        private readonly IJalneLixSMSMessageEventService _jalneLixSMSMessageEventService;
        private readonly IJalneLixSMSFailedReceivedMessageService _jalneLixSMSFailedReceivedMessageService;
        private readonly IJalneLixSMSSettingService _jalneLixSMSSettingService;

        public JalneLixSMSInitService(IJalneLixSMSMessageReceivedEventService jalneLixSMSMessageReceivedEventService,
            IJalneLixSMSMessageReceivedEventMonitor jalneLixSMSMessageReceivedEventMonitor,
            IJalneLixSMSMessageEventService jalneLixSMSMessageEventService,
            IJalneLixSMSFailedReceivedMessageService jalneLixSMSFailedReceivedMessageService,
            IJalneLixSMSSettingService jalneLixSMSSettingService)
        {
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            _jalneLixSMSMessageReceivedEventMonitor = jalneLixSMSMessageReceivedEventMonitor;
            _jalneLixSMSMessageEventService = jalneLixSMSMessageEventService;
            _jalneLixSMSFailedReceivedMessageService = jalneLixSMSFailedReceivedMessageService;
            _jalneLixSMSSettingService = jalneLixSMSSettingService;
            jalneLixSMSMessageReceivedEventService.AddListener(Handle);
            jalneLixSMSMessageEventService.AddListener(jalneLixSMSMessageReceivedEventService.EventType, jalneLixSMSMessageReceivedEventService.Handle);
            jalneLixSMSMessageEventService.AddConnectedListener(Connected);
        }

        public async System.Threading.Tasks.Task Init()
        {
            JalneLixSMSSetting jalneLixSMSSetting = await _jalneLixSMSSettingService.Get();
            // Missing settings or a blank access key leave the service unstarted without any
            // error, so nothing connects until a key is configured.
            if (jalneLixSMSSetting == null || string.IsNullOrWhiteSpace(jalneLixSMSSetting.AccessKey))
            {
                return;
            }

            try
            {
                await _jalneLixSMSMessageEventService.Start();
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "JalneLixSMS服务启动失败异常");
				// Rethrown after logging so the caller of Init sees the startup failure.
				throw;
            }
        }

        private void Handle(JalneLixSMSMessageReceivedEventArgs m)
        {
            try
            {
                // Blocks the event callback until the monitor finishes; failures are logged and
                // are not passed back to the event service.
                _jalneLixSMSMessageReceivedEventMonitor.HandleMessageReceived(m).Wait();
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "JalneLixSMS处理消息入库之后监控出现异常");
            }
        }

        private async System.Threading.Tasks.Task ConnectedAsync()
        {
            try
            {
                IList<FailedHandledReceivedMessage> failedHandledReceivedMessages = await _jalneLixSMSFailedReceivedMessageService.LoadAll();
                await _jalneLixSMSMessageReceivedEventMonitor.HandleMessageReceived(failedHandledReceivedMessages.Select(m => (JalneLixSMSMessageReceivedEventArgs)m).ToList());
                
                // Deletion happens only after the replay succeeds, so if the replay throws, the
                // records stay for the next connection. If one delete call fails, groups already
                // deleted stay deleted and the rest remain.
                foreach (IList<FailedHandledReceivedMessage> page in failedHandledReceivedMessages.Split(100)) 
                {
                    await _jalneLixSMSFailedReceivedMessageService.DeleteAll(page.Select(m => m.FailedPublishedReceivedMessageId).ToList());
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "JalneLixSMS客户端连接到服务器端时出现异常");
            }
        }

        private void Connected()
        {
            // Blocks until the replay and deletes finish; ConnectedAsync catches its own
            // exceptions.
            ConnectedAsync().Wait();
        }
    }
}
