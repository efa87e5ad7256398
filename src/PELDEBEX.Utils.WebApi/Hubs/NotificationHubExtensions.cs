/*
 * Registers and maps the notification hub. AddNotificationHub puts the connection map and the
 * message sender into the container as singletons and adds SignalR. UseNotificationHub maps the
 * hub route and then resolves that singleton sender, so it needs AddNotificationHub to have run
 * during service setup.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    public static class NotificationHubExtensions
    {
        public static void AddNotificationHub(this IServiceCollection services)
        {
            services.AddSingleton<INotificationConnectionManageService, NotificationConnectionService>();
            services.AddSingleton<INotificationConnectionMessageManageService, NotificationBaseConnectionMessageService>();
            services.AddSignalR();
        }

        public static void UseNotificationHub(this IApplicationBuilder app)
        {
            app.UseSignalR(routes =>
            {
                routes.MapHub<NotificationHub>("/notificationhub");

                var serviceProvider = app.ApplicationServices;
                var notificationConnectionMessageService = serviceProvider.GetService<INotificationConnectionMessageManageService>();
                // Until this assignment runs, sends through this singleton sender do nothing.
                notificationConnectionMessageService.HubContext = serviceProvider.GetService<IHubContext<NotificationHub>>();
            });
        }
    }
}
