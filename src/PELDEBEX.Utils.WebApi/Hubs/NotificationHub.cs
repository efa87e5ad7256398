/*
 * Hub for notifications that requires authorization, and it hands the notification
 * connection-manage service to the base so its connections are tracked there.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    [Authorize]
    public class NotificationHub : AbstractHubBase
    {
        public const string NotificationHubPath = "notificationhub";

        public NotificationHub(INotificationConnectionManageService notificationConnectionManageService)
            : base(notificationConnectionManageService)
        {
        }
    }
}
