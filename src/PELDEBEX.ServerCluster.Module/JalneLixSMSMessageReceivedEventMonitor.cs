/*
 * Forwards received SMS events to registered monitors and records each message id's outcome in
 * capture records. AddReceiveMessageMonitor appends monitors to a list guarded by _locker.
 * HandleMessageReceived accepts one event or a batch and loads the matching captures keyed by
 * message id. It skips repeated ids and ids already marked Success, then converts each remaining
 * event and awaits every monitor in turn. The capture is then saved or updated as Success, or as
 * Failed with the event's JSON if any monitor threw, and a Failed message is handled again on a
 * later call.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 信付通接收短信事件监控类
    /// </summary>
    public class JalneLixSMSMessageReceivedEventMonitor : IJalneLixSMSMessageReceivedEventMonitor
    {
        /// <summary>
        /// Instance logger whose category is this class, taken via reflection on the current
        /// member's declaring type.
        /// </summary>
        private readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// 信付通短信捕获服务
        /// </summary>
        private readonly IJalneLixSMSCaptureService _jalneLixSMSCaptureService;

        /// <summary>
        /// 消息接收监控器列表
        /// </summary>
        private readonly IList<ISMSReceiveMessageMonitor> _smsReceiveMessageMonitorList = [];

        /// <summary>
        /// 锁
        /// </summary>
        private readonly object _locker = new();

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="jalneLixSMSCaptureService">信付通短信捕获服务</param>
        public JalneLixSMSMessageReceivedEventMonitor(IJalneLixSMSCaptureService jalneLixSMSCaptureService)
        {
            _jalneLixSMSCaptureService = jalneLixSMSCaptureService;
        }

        /// <summary>
        /// 添加消息接收监控器
        /// </summary>
        /// <param name="smsReceiveMessageMonitor">消息接收监控器</param>
        public async System.Threading.Tasks.Task AddReceiveMessageMonitor(ISMSReceiveMessageMonitor smsReceiveMessageMonitor)
        {
            // Nothing is awaited for real, so registration finishes synchronously.
            await System.Threading.Tasks.Task.CompletedTask;

            lock (_locker)
            {
                _smsReceiveMessageMonitorList.Add(smsReceiveMessageMonitor);
            }
        }

        /// <summary>
        /// 处理接收到消息
        /// </summary>
        /// <param name="jalneLixSMSMessageReceivedEventArgs">信付通消息接收事件参数</param>
        public async System.Threading.Tasks.Task HandleMessageReceived(JalneLixSMSMessageReceivedEventArgs jalneLixSMSMessageReceivedEventArgs)
        {
            // A null single event is ignored instead of being passed on as a batch.
            if (jalneLixSMSMessageReceivedEventArgs is null)
            {
                return;
            }

            // Wraps the event in a one-element list so both overloads use the same path.
            await HandleMessageReceived([jalneLixSMSMessageReceivedEventArgs]);
        }

        /// <summary>
        /// 处理接收到消息
        /// </summary>
        /// <param name="jalneLixSMSMessageReceivedEventArgsList">信付通消息接收事件参数列表</param>
        public async System.Threading.Tasks.Task HandleMessageReceived(IList<JalneLixSMSMessageReceivedEventArgs> jalneLixSMSMessageReceivedEventArgsList)
        {
            // Returns before any capture lookup when there is nothing to process.
            if (jalneLixSMSMessageReceivedEventArgsList is null || jalneLixSMSMessageReceivedEventArgsList.Count == 0)
            {
                return;
            }

            IDictionary<string, JalneLixSMSCapture> jalneLixSMSCaptureDictionary;
            // Batches under 500 events query only their own message ids, for example 3 events load
            // at most 3 captures. Batches of 500 or more load every capture instead of passing a
            // long id list.
            if (jalneLixSMSMessageReceivedEventArgsList.Count < 500)
            {
                jalneLixSMSCaptureDictionary = (await _jalneLixSMSCaptureService.LoadAll(jalneLixSMSMessageReceivedEventArgsList.Select(m => m.MessageId))).ToDictionary(m => m.RealId);
            }
            else
            {
                jalneLixSMSCaptureDictionary = _jalneLixSMSCaptureService.LoadAll().ToDictionary(m => m.RealId);
            }

            // Tracks ids already handled in this batch, so a second event with the same MessageId
            // is skipped and the first one wins.
            var seenMessageIds = new HashSet<string>();
            foreach (var jalneLixSMSMessageReceivedEventArgs in jalneLixSMSMessageReceivedEventArgsList)
            {
                if (!seenMessageIds.Add(jalneLixSMSMessageReceivedEventArgs.MessageId))
                {
                    continue;
                }

                // 捕获信付通消息是否已处理
                jalneLixSMSCaptureDictionary.TryGetValue(jalneLixSMSMessageReceivedEventArgs.MessageId, out var jalneLixSMSCapture);
                // Only Success stops processing; a missing capture or a Failed one is delivered to
                // the monitors again.
                if (jalneLixSMSCapture is not null && jalneLixSMSCapture.Status == JalneLixSMSCaptureStatus.Success)
                {
                    continue;
                }

                IList<ISMSReceiveMessageMonitor> smsReceiveMessageMonitorList;
                lock (_locker)
                {
                    // Copies the list under the lock, so monitors added while this loop awaits do
                    // not change the current iteration.
                    smsReceiveMessageMonitorList = _smsReceiveMessageMonitorList.ToList();
                }

                try
                {
                    var smsMessageReceivedEventArgs = SMSMessageReceivedEventArgsFrom(jalneLixSMSMessageReceivedEventArgs);

                    // Becomes true only when at least one monitor throws; the remaining monitors
                    // still run.
                    var handled = false;
                    foreach (var smsReceiveMessageMonitor in smsReceiveMessageMonitorList)
                    {
                        try
                        {
                            await smsReceiveMessageMonitor.Handle(smsMessageReceivedEventArgs);
                        }
                        catch (Exception exception)
                        {
                            Logger.LogError(exception, "处理接收到的信付通短信出错：{SMSMessageReceivedEventArgsFrom}；{smsReceiveMessageMonitorList}", smsMessageReceivedEventArgs.ToJson(), smsReceiveMessageMonitor.GetType().FullName);
                            handled = true;
                        }
                    }

                    // 标记捕获到的信付通消息已处理
                    jalneLixSMSCapture = jalneLixSMSCapture?.ToJson().FromJson<JalneLixSMSCapture>() ?? new() { RealId = jalneLixSMSMessageReceivedEventArgs.MessageId };
                    // A monitor error marks the capture Failed and keeps the raw event JSON; full
                    // success clears Data.
                    jalneLixSMSCapture.Status = handled ? JalneLixSMSCaptureStatus.Failed : JalneLixSMSCaptureStatus.Success;
                    jalneLixSMSCapture.Data = handled ? jalneLixSMSMessageReceivedEventArgs.ToJson() : null;
                    // A capture with a non-default Id was loaded from storage and is updated; a
                    // new one is saved.
                    if (jalneLixSMSCapture.Id != default)
                    {
                        _jalneLixSMSCaptureService.Update(jalneLixSMSCapture);
                    }
                    else
                    {
                        _jalneLixSMSCaptureService.Save(jalneLixSMSCapture);
                    }
                }
                catch (Exception exception)
                {
                    // Conversion or persistence errors are logged for this event only, and the
                    // loop continues with the next event.
                    Logger.LogError(exception, "捕获信付通消息出错：{jalneLixSMSMessageReceivedEventArgs}", jalneLixSMSMessageReceivedEventArgs.ToJson());
                }
            }
        }

        #region Private Method

        /// <summary>
        /// Copies the five message fields into the provider-neutral event handed to monitors.
        /// </summary>
        private SMSMessageReceivedEventArgs SMSMessageReceivedEventArgsFrom(JalneLixSMSMessageReceivedEventArgs m)
            => new()
            {
                SMSMessage = new SMSMessage
                {
                    MessageId = m.MessageId,
                    FromNumber = m.FromNumber,
                    ToNumber = m.ToNumber,
                    Text = m.Text,
                    ReceivedAt = m.ReceivedAt
                }
            };

        #endregion
    }
}
