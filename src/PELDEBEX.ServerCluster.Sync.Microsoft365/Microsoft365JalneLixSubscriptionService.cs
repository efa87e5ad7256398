/*
 * Connects a user to a SignalR hub at the JalneLix address and tracks which hub connections are
 * live. ReConnect builds a new connection, restarts one that has closed, or does nothing when it
 * is still connected. A new connection gets its access token from an HTTP post of the subscription
 * credentials and email address, registers each callback under its message name, and then starts.
 * ConnectHub marks a connection live once StartAsync completes, and the Closed handler removes
 * that mark, so the dictionary is the shared state the connected check reads.
 */
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Web;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365JalneLixSubscriptionService : IMicrosoft365JalneLixSubscriptionService
    {
        private readonly IMicrosoft365JalneLixInfoService _microsoft365JalneLixInfoService;
        private readonly ILocalAppSettingsDao _localAppSettingsDao;
        private readonly ILogger _logger;

        // The SignalR client here has no HubConnection.State: a connection counts as connected from a
        // finished StartAsync until its Closed event.
        private readonly System.Collections.Concurrent.ConcurrentDictionary<HubConnection, bool> _connectedHubConnections = new System.Collections.Concurrent.ConcurrentDictionary<HubConnection, bool>();

        public Microsoft365JalneLixSubscriptionService(
            IMicrosoft365JalneLixInfoService microsoft365JalneLixInfoService,
            ILocalAppSettingsDao localAppSettingsDao)
        {
            this._microsoft365JalneLixInfoService = microsoft365JalneLixInfoService;
            this._localAppSettingsDao = localAppSettingsDao;
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }


        /// <summary>
        /// Returns false only when the connection is already live. The email address and callbacks
        /// are used only when HubConnection is null; a restarted connection keeps the handlers and
        /// token provider it was built with. If connecting throws, the exception propagates, and a
        /// null HubConnection stays null because the assignment follows the await.
        /// </summary>
        public async Task<bool> ReConnect(Microsoft365JalneLixSubscriptionInfo microsoft365JalneLixSubscriptionInfo, string emailAddress, IDictionary<string, Action<IList<MicrosoftHubMessage>>> callBacks)
        {
            if (microsoft365JalneLixSubscriptionInfo.HubConnection == null)
            {
                microsoft365JalneLixSubscriptionInfo.HubConnection = await ConnectToJalneLixRealTimeMessager(emailAddress, callBacks);
            }
            else if (!IsHubConnectionConnected(microsoft365JalneLixSubscriptionInfo.HubConnection))
                await ConnectHub(microsoft365JalneLixSubscriptionInfo.HubConnection);
            else
                return false;

            return true;
        }

        /// <summary>
        /// The whole response body is returned as the token, unparsed, and is read only after
        /// EnsureSuccessResponse has checked the response.
        /// </summary>
        private async Task<string> HttpAccess(string emailAddress)
        {
            string subscriptionKey = _localAppSettingsDao.PublicSubscriptionAccessKey;
            string subscriptionSecret = _localAppSettingsDao.PublicSubscriptionAccessSecret;

            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(this._microsoft365JalneLixInfoService.JalneLixAddress);

                // Posts the subscription key, secret and user address as JSON to get_server_token,
                // relative to JalneLixAddress.
                var response = await httpClient.PostAsJsonAsync("get_server_token",
                                    new Dictionary<string, string>()
                                    {
                                    { "SubscriptionKey", subscriptionKey },
                                    { "SubscriptionSecret", subscriptionSecret },
                                    { "Username", emailAddress }
                                    });

                response.EnsureSuccessResponse();

                return await response.Content.ReadAsStringAsync();
            }
        }


        private async Task<HubConnection> ConnectToJalneLixRealTimeMessager(string emailAddress, IDictionary<string, Action<IList<MicrosoftHubMessage>>> callBacks)
        {
            // Path replaces any path already in JalneLixAddress, so the hub is always at
            // /realTimeMessager on that host.
            UriBuilder uriBuilder = new UriBuilder(this._microsoft365JalneLixInfoService.JalneLixAddress)
            {
                Path = "realTimeMessager"
            };

            // The token provider captures emailAddress and calls HttpAccess whenever the client
            // asks for a token, so no token is fetched until StartAsync runs.
            var hubConnection = new HubConnectionBuilder()
                            .WithUrl(uriBuilder.Uri, options =>
                            {
                                options.AccessTokenProvider = async () =>
                                {
                                    return await HttpAccess(emailAddress);
                                };
                            })
                            .Build();
            // Removing the entry makes IsHubConnectionConnected return false, so the next
            // ReConnect restarts this connection. Task.FromResult only wraps the bool into the
            // Task the event needs.
            hubConnection.Closed += e => Task.FromResult(_connectedHubConnections.TryRemove(hubConnection, out _));

            foreach (var keyValuePair in callBacks)
            {
                string message = keyValuePair.Key;

                // Each key is the hub method name the server invokes. Exceptions from a callback
                // are logged and do not propagate out of the handler.
                hubConnection.On<IList<MicrosoftHubMessage>>(message, microsoftHubMessages =>
                {
                    try
                    {
                        keyValuePair.Value.Invoke(microsoftHubMessages);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "");
                    }
                });
            }

            await ConnectHub(hubConnection);

            return hubConnection;
        }

        private async Task ConnectHub(HubConnection hubConnection)
        {
            await hubConnection.StartAsync();
            // The entry is added only after StartAsync completes, so a failed start leaves the
            // connection reported as not connected.
            _connectedHubConnections[hubConnection] = true;
        }


        private bool IsHubConnectionConnected(HubConnection hubConnection)
        {
            // Only the key's presence counts; the stored bool is never read.
            return _connectedHubConnections.ContainsKey(hubConnection);
        }

    }


}
