/*
 * Keeps a SignalR client connection to the message event hub alive on a background thread and
 * passes incoming hub messages to listeners registered per event type. Callers register listeners
 * first, then call Start, which builds the connection on the worker thread and binds one hub
 * handler per event type. The worker reconnects whenever the Closed event clears the connected
 * flag, and after each successful connect it runs the connected listeners. Stop and Dispose cancel
 * the worker, wait for it, and then stop and dispose the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Payload for a received message; the SignalR client deserializes each hub invocation of a
    /// registered event type into this type before listeners get it.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class JalneLixSMSMessageReceivedEventArgs
    {
        [System.Runtime.Serialization.DataMember]
        public long CustomerId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string MessageId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FromNumber { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string ToNumber { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Text { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime ReceivedAt { get; set; }
    }

    /// <summary>
    /// Holds a single action per instance: AddListener overwrites it, so Handle forwards each event
    /// only to the last registered action.
    /// </summary>
    public abstract class JalneLixSMSCommonMessageEventService<T> : IJalneLixSMSCommonMessageEventService<T>
    {
        public abstract string EventType { get; }

        private Action<T> m_OnNewSmsMessageAction = null;
        public void Handle(T messageEvent)
        {
            m_OnNewSmsMessageAction(messageEvent);
        }

        public void AddListener(Action<T> action)
        {
            m_OnNewSmsMessageAction = action;
        }
    }

    public class JalneLixSMSMessageEventService : IJalneLixSMSMessageEventService, IDisposable
    {
        private readonly ILogger m_Logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);
        private readonly IJalneLixSMSTokenService m_JalneLixSMSTokenService;
        private readonly IJalneLixSMSBaseAddressService m_JalneLixSMSBaseAddressService;

        /// <summary>
        /// Maps an event type, used as the hub method name, to its listeners in registration order.
        /// </summary>
        private readonly IDictionary<string, IList<Action<JalneLixSMSMessageReceivedEventArgs>>> m_ActionListDictionary;
        /// <summary>
        /// These run after every successful connect or reconnect, not only the first.
        /// </summary>
        private readonly IList<Action> m_ConnectedListenerList;

        private HubConnection m_HubConnection = null;
        /// <summary>
        /// Written by StartConnection and by the hub's Closed callback, and read on the worker
        /// thread.
        /// </summary>
        private volatile bool m_IsConnected = false;
        private Thread m_ConnectionWorkerThread = null;
        private CancellationTokenSource m_ConnectionCancellationTokenSource = null;

        public JalneLixSMSMessageEventService(
            IJalneLixSMSTokenService jalneLixSMSTokenService,
            IJalneLixSMSBaseAddressService jalneLixSMSBaseAddressService
        )
        {
            m_ActionListDictionary = new Dictionary<string, IList<Action<JalneLixSMSMessageReceivedEventArgs>>> ();
             m_ConnectedListenerList = new List<Action> ();

            m_JalneLixSMSTokenService = jalneLixSMSTokenService;
            m_JalneLixSMSBaseAddressService = jalneLixSMSBaseAddressService;
        }

        public void AddListener(string eventType, Action<JalneLixSMSMessageReceivedEventArgs> listener)
        {
            using (TimedLock.Lock(m_ActionListDictionary))
            {
                if (!m_ActionListDictionary.TryGetValue(eventType, out var actionList))
                {
                    actionList = new List<Action<JalneLixSMSMessageReceivedEventArgs>>();
                    m_ActionListDictionary[eventType] = actionList;
                }
                actionList.Add(listener);
            }
        }

        public void AddConnectedListener(Action listener)
        {
            using (TimedLock.Lock(m_ConnectedListenerList))
            {
                m_ConnectedListenerList.Add(listener);
            }
        }

        /// <summary>
        /// Start always runs Stop first, so a restart tears down the previous worker and connection
        /// before creating a new token source and thread. A background thread doesn't keep the
        /// process alive.
        /// </summary>
        public async System.Threading.Tasks.Task Start()
        {
            await Stop();
            m_ConnectionCancellationTokenSource = new CancellationTokenSource();
            m_ConnectionWorkerThread = new Thread(HandleHubConnectionWorker);
            m_ConnectionWorkerThread.IsBackground = true;
            m_ConnectionWorkerThread.Start();
        }

        public async System.Threading.Tasks.Task Stop()
        {
            // The cancel and join run before the hub connection built by the worker is stopped.
            m_ConnectionCancellationTokenSource?.Cancel();
            // The worker checks the token only at the top of its loop, and Thread.Sleep ignores
            // it. Join can therefore block for a full 10 or 30 second sleep, or for a pending
            // connection attempt.
            m_ConnectionWorkerThread?.Join();
            if (m_HubConnection != null)
            {
                try
                {
                    await m_HubConnection.StopAsync();
                    await m_HubConnection.DisposeAsync();
                }
                catch (Exception e)
                {
                    m_Logger.LogError(e, "Error stopping Hub Connection");
                }
                m_HubConnection = null;
            }

            m_ConnectionCancellationTokenSource?.Dispose();
            m_ConnectionCancellationTokenSource = null;
            m_ConnectionWorkerThread = null;
        }

        public void Dispose()
        {
            // Blocks synchronously until the worker has finished and the connection is torn down.
            Stop().Wait();
        }

        private void HandleHubConnectionWorker()
        {
            var cancellationToken = m_ConnectionCancellationTokenSource.Token;
            var builder = new UriBuilder(m_JalneLixSMSBaseAddressService.BaseUrl);
            // Setting Path replaces any path already in the base URL; scheme, host and port are
            // kept.
            builder.Path = "/eventhub/messageevent";

            m_HubConnection = new HubConnectionBuilder()
                .WithUrl(builder.Uri, option => option.AccessTokenProvider = async () =>
                                                                             {
                                                                                 // The client calls this when it opens the
                                                                                 // connection, so each start fetches its token from
                                                                                 // the token service.
                                                                                 var token = await m_JalneLixSMSTokenService.GetToken(true);
                                                                                 return token.AccessToken;
                                                                             })
                .Build();
            // Task.FromResult clears the flag and also returns a completed task, which makes the
            // next loop pass reconnect.
            m_HubConnection.Closed += e => System.Threading.Tasks.Task.FromResult(m_IsConnected = false);

            // Only event types registered before the worker runs get a hub handler. Each action
            // list is captured by reference, so listeners added later to an existing type are
            // still called.
            foreach (var eventType in m_ActionListDictionary)
            {
                var eventTypeLocal = eventType.Key;
                var actions = eventType.Value;
                
                // Each listener has its own try/catch, so a failing listener is logged and the
                // rest still receive the message.
                m_HubConnection.On<JalneLixSMSMessageReceivedEventArgs>(eventTypeLocal, str =>
                {
                    foreach (var a in actions)
                    {
                        try
                        {
                            a(str);
                        }
                        catch (Exception e)
                        {
                            m_Logger.LogError(e, "Error receiving jalneLixSMS message");
                        }
                    }
                });
            }

            // On each pass, a disconnected worker starts the connection and then runs the
            // connected listeners. A failed start sleeps 30 seconds; every other pass sleeps 10,
            // so an open connection is only polled.
            while (!cancellationToken.IsCancellationRequested)
            {
                bool isOk = false;
                bool hasError = false;
                try
                {
                    if (!m_IsConnected)
                    {
                        StartConnection();
                        isOk = true;
                    }
                }
                catch (Exception e)
                {
                    m_Logger.LogError(e, "Error checking state");
                    hasError = true;
                }

                if (hasError)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(30));
                    continue;
                }
                // isOk stays false when the connection is already up, so passes without a
                // reconnect skip the connected listeners.
                if (!isOk)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(10));
                    continue;
                }
                
                // Try to execute retries and carry on if retry count is exceeded
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        // RunConnectedListeners catches each listener's exception itself, so a
                        // retry here follows only a failure outside those callbacks.
                        RunConnectedListeners().Wait();
                    }
                    catch (Exception e)
                    {
                        m_Logger.LogError(e, "Error running connected listeners");
                        continue;
                    }

                    break;
                }

                Thread.Sleep(TimeSpan.FromSeconds(10));
            }
        }

        private void StartConnection()
        {
            // Blocks the worker until StartAsync completes. If it throws, the flag stays false and
            // the loop waits 30 seconds before retrying.
            m_HubConnection.StartAsync().Wait();
            m_IsConnected = true;
        }

        private async System.Threading.Tasks.Task RunConnectedListeners()
        {
            await System.Threading.Tasks.Task.CompletedTask;
            List<Action> connectedListeners;
            using (TimedLock.Lock(m_ConnectedListenerList))
            {
                // The list is copied under the lock so the callbacks run without holding it, and
                // AddConnectedListener isn't blocked by a slow callback.
                connectedListeners = m_ConnectedListenerList.ToList();
            }

            foreach (var action in connectedListeners)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    m_Logger.LogError(e, "Error running Server Connected Listener");
                }
            }
        }
    }

    public class JalneLixSMSMessageReceivedEventService : JalneLixSMSCommonMessageEventService<JalneLixSMSMessageReceivedEventArgs>, IJalneLixSMSMessageReceivedEventService
    {
        /// <summary>
        /// Fixes this handler's event type name; the base class exposes it but never reads it
        /// itself.
        /// </summary>
        public override string EventType => "FlosMessageReceived";
    }
}
