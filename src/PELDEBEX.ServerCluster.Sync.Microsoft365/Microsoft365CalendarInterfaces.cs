// The calendar contracts of the Microsoft 365 sync engine (PELDEBEX.ServerCluster.Sync.Microsoft365), as in Microsoft365Interfaces.cs.
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using System;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Sync.Import;
    using PELDEBEX.ServerCluster.Sync.Integration;

    /// <summary>
    /// Typed on Microsoft365CalendarSyncEntityState, so calendar state rows are a separate type
    /// from the contact and email state rows.
    /// </summary>
    public interface IMicrosoft365CalendarSyncEntityStateService : ISyncEntityStateService<Microsoft365CalendarSyncEntityState> { }

    /// <summary>
    /// ISyncService is not generic, so this empty interface is the only type that tells the
    /// calendar sync service apart from the email and contact ones.
    /// </summary>
    public interface IMicrosoft365CalendarSyncService : ISyncService { }

    public interface IMicrosoft365CalendarSyncAccountInfoService : ISyncAccountInfoService { }

    public interface IMicrosoft365CalendarSyncEngineServiceFactory : ISyncEngineServiceFactory<Microsoft365CalendarSyncInfo> { }

    public interface IMicrosoft365CalendarSyncEngineHeaderService : ISyncEngineHeaderService<Microsoft365CalendarSyncInfo> { }

    public interface IMicrosoft365CalendarSyncEngineEntityService : ISyncEngineEntityService<Microsoft365CalendarSyncEntityState, Microsoft365CalendarSyncInfo> { }

    /// <summary>
    /// Guid is the application-side id and string the Microsoft 365 id, the same key pair that the
    /// calendar header services below use.
    /// </summary>
    public interface IMicrosoft365CalendarSyncEngineEntityStateService : IDefaultSyncEngineEntityStateService<Guid, string, Microsoft365CalendarSyncEntityState, Microsoft365CalendarSyncInfo> { }

    public interface IMicrosoft365CalendarSyncEntityStateDao : IObjectDao<Microsoft365CalendarSyncEntityState> { }

    public interface IMicrosoft365CalendarSyncJalneLixHeaderService : ISyncJalneLixHeaderService<Guid, JalneLixCalendarHeader, JalneLixCalendarSyncHeaderInfo> { }

    public interface IMicrosoft365CalendarSyncExternalHeaderService : ISyncExternalHeaderService<string, Microsoft365EventHeader, Microsoft365CalendarSyncHeaderInfo> { }

    /// <summary>
    /// Conversion runs between the application calendar entity and the Microsoft 365 event.
    /// </summary>
    public interface IMicrosoft365CalendarSyncEngineConvertService : ISyncEngineConvertService<JalneLixCalendar, Microsoft365Event> { }

    public interface IMicrosoft365CalendarSyncJalneLixEntityService : ISyncJalneLixEntityService<Guid, JalneLixCalendarHeader, JalneLixCalendar> { }

    public interface IMicrosoft365CalendarSyncExternalEntityService : ISyncExternalEntityService<string, Microsoft365EventHeader, Microsoft365Event> { }

    /// <summary>
    /// Refresh runs as an async account component; the email and contact refresh services derive
    /// from the same base.
    /// </summary>
    public interface IMicrosoft365AccountCalendarRefreshService : IDefaultAccountAsyncComponentService { }

    /// <summary>
    /// Shares IMicrosoft365AccountSubscriptionBaseService with the email and contact subscription
    /// services, so code typed on that base can handle all three.
    /// </summary>
    public interface IMicrosoft365AccountCalendarSubscriptionService : IMicrosoft365AccountSubscriptionBaseService { }
}
