/*
 * Exposes the shared connection map under the notification-specific service interfaces.
 */
namespace PELDEBEX.Utils.WebApi.Hubs
{
    public class NotificationConnectionService : BaseConnectionService,
        INotificationConnectionService,
        INotificationConnectionManageService
    {
    }
}
