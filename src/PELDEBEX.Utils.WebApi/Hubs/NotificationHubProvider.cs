/*
 * Plugs the notification hub into the hub setup. It maps the hub at a route built from the hub's
 * path constant and registers the connection-management instance it was given. Once the
 * application container exists, it hands the hub context to the message-management service.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    /// <summary>
    ///     The notification hub notification provider.
    /// </summary>
    public class NotificationHubProvider : IHubProvider
    {
        private readonly INotificationConnectionManageService _notificationConnectionManageService;

        /// <summary>
        ///     Create a new <see cref="NotificationHubProvider"/> instance.
        /// </summary>
        /// <param name="notificationConnectionManageService">The <see cref="INotificationConnectionManageService"/> instance.</param>
        public NotificationHubProvider(INotificationConnectionManageService notificationConnectionManageService)
        {
            _notificationConnectionManageService = notificationConnectionManageService;
        }

        ///<inheridoc/>
        public Action<HubRouteBuilder> GetConfig()
        {
            // The route is the hub path with a leading slash; the same constant is returned as the
            // service name.
            return route => route.MapHub<NotificationHub>($"/{NotificationHub.NotificationHubPath}");
        }

        ///<inheridoc/>
        public void AddServices(IServiceCollection services)
        {
            // An instance descriptor gives singleton lifetime, so every resolution returns the
            // object passed to the constructor.
            services.Add(new ServiceDescriptor(typeof(INotificationConnectionManageService), _notificationConnectionManageService));
        }

        ///<inheridoc/>
        public string GetServiceName()
        {
            return NotificationHub.NotificationHubPath;
        }

        ///<inheridoc/>
        public void SetContext(IServiceProvider serviceProvider)
        {
            var messageManageSerice = serviceProvider.GetService<INotificationConnectionMessageManageService>();
            // Expects the message service to be registered, because GetService returns null when
            // it is not.
            messageManageSerice.HubContext = serviceProvider.GetService<IHubContext<NotificationHub>>();
        }
    }
}
