/*
 * Base SignalR hub that registers every connection with a connection-manage service when the
 * client connects, and removes it by connection id when the client disconnects.
 * BuildConnectionContext builds the record that gets registered: the connection id, plus the user
 * and client ids read from the principal when there is one. Subclasses may override
 * BuildConnectionContext. The entry is added before the base OnConnectedAsync runs and removed
 * before the base OnDisconnectedAsync runs.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    public abstract class AbstractHubBase : Hub
    {
        private readonly IConnectionManageService _connectionManageService;

        protected AbstractHubBase(IConnectionManageService connectionManageService)
        {
            _connectionManageService = connectionManageService;
        }

        public override Task OnConnectedAsync()
        {
            var connectionContext = BuildConnectionContext();
            _connectionManageService.AddConnectionContext(connectionContext);
            return base.OnConnectedAsync();
        }

        public override Task OnDisconnectedAsync(System.Exception exception)
        {
            var connectionId = Context.ConnectionId;
            _connectionManageService.RemoveConnectionContext(connectionId);
            return base.OnDisconnectedAsync(exception);
        }

        protected virtual ConnectionContext BuildConnectionContext()
        {
            var connectionContext = new ConnectionContext
            {
                ConnectionId = Context.ConnectionId
            };

            var principal = Context.User;
            // With no principal, the user and client ids on UserContext are left as the context
            // was constructed.
            if (Context.User != null)
            {
                var userId = HttpContextHelper.GetLoginUserId(principal);
                connectionContext.UserContext.UserId = userId;

                var clientId = HttpContextHelper.GetLoginClientId(principal);
                connectionContext.UserContext.ClientId = clientId;
            }

            return connectionContext;
        }
    }
}
