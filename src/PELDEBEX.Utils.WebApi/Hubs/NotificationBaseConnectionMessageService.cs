/*
 * Binds the generic message sender to NotificationHub and exposes it under the
 * notification-specific service interfaces.
 */
using Microsoft.AspNetCore.SignalR;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    public class NotificationBaseConnectionMessageService : BaseConnectionMessageService<NotificationHub>,
        INotificationConnectionMessageService,
        INotificationConnectionMessageManageService
    {
    }
}
