/*
 * Sends typed messages to one or several SignalR connections of hub THub through an IHubContext.
 * That hub context is set on the HubContext property from outside, after construction. Both
 * SendMessage overloads return without sending when the target, the data or the hub context is
 * missing. The single-connection overload also treats a blank or whitespace id as missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    public class BaseConnectionMessageService<THub> : IConnectionMessageService, IConnectionMessageManageService<THub>
        where THub : Hub
    {
        /// <summary>
        /// Starts null, and until it is assigned every SendMessage call returns without doing
        /// anything.
        /// </summary>
        public IHubContext<THub> HubContext { get;set; }

        public async Task SendMessage<T>(IEnumerable<string> connectionIds, string messageType, T data, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (connectionIds == null || data == null || HubContext == null)
                return;

            await HubContext
                .Clients
                .Clients(connectionIds.ToList())
                .SendAsync(messageType, data, cancellationToken);
        }

        public async Task SendMessage<T>(string connectionId, string messageType, T data, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(connectionId))
                return;

            if (data == null)
                return;

            if (HubContext == null)
                return;

            await HubContext
                .Clients
                .Client(connectionId)
                .SendAsync(messageType, data, cancellationToken);
        }
    }
}
