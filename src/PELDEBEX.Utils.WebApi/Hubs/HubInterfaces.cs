using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    /// <summary>
    /// Keeps the registry of live connections.
    /// </summary>
    public interface IConnectionManageService
    {
        void AddConnectionContext(ConnectionContext connectionContext);

        void RemoveConnectionContext(string connectionId);
    }

    /// <summary>
    /// Gives the sender the hub context it sends through.
    /// </summary>
    public interface IConnectionMessageManageService<THub> where THub : Hub
    {
        IHubContext<THub> HubContext { get; set; }
    }

    public interface INotificationConnectionService : IConnectionService
    {
    }

    public interface INotificationConnectionManageService : IConnectionManageService
    {
    }

    public interface INotificationConnectionMessageService : IConnectionMessageService
    {
    }

    public interface INotificationConnectionMessageManageService : IConnectionMessageManageService<NotificationHub>
    {
    }

    public interface IHubConfigureService : IWebApiConfigureService
    {
    }

    /// <summary>
    /// One hub: its route, its services and the hub context it hands to its sender.
    /// </summary>
    public interface IHubProvider
    {
        Action<HubRouteBuilder> GetConfig();

        void AddServices(IServiceCollection services);

        string GetServiceName();

        void SetContext(IServiceProvider serviceProvider);
    }

    public interface IHubProvidersFactory
    {
        IEnumerable<IHubProvider> LoadAllHubProviders();
    }
}
