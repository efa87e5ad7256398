using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    // The Microsoft 365 sync contracts, one per implementing class in 100 (Microsoft365<Name> : ..., IMicrosoft365<Name>),
    // each extending the contract of the engine base class that its implementer derives from.
    public interface IMicrosoft365AccountCalendarRefreshService : IDefaultAccountAsyncComponentService
    {
    }

    public interface IMicrosoft365AccountCalendarSubscriptionService : IMicrosoft365AccountSubscriptionBaseService
    {
    }

    public interface IMicrosoft365AccountContactRefreshService : IDefaultAccountAsyncComponentService
    {
    }

    public interface IMicrosoft365AccountContactSubscriptionService : IMicrosoft365AccountSubscriptionBaseService
    {
    }

    public interface IMicrosoft365AccountEmailRefreshService : IDefaultAccountAsyncComponentService
    {
    }

    public interface IMicrosoft365AccountEmailSubscriptionService : IMicrosoft365AccountSubscriptionBaseService
    {
    }

    public interface IMicrosoft365AccountMonitor
    {
        void Start();
        void Stop();
        void Run();
    }

    public interface IMicrosoft365AccountSubscriptionBaseService : IDefaultAccountComponentService
    {
    }

    public interface IMicrosoft365AccountSyncService : IDefaultAccountSyncService
    {
    }

    public interface IMicrosoft365CalendarSyncAccountInfoService : ISyncAccountInfoService
    {
    }

    public interface IMicrosoft365CalendarSyncEngineEntityService : ISyncEngineEntityService<Microsoft365CalendarSyncEntityState, Microsoft365CalendarSyncInfo>
    {
    }

    public interface IMicrosoft365CalendarSyncEngineEntityStateService : IDefaultSyncEngineEntityStateService<System.Guid, string, Microsoft365CalendarSyncEntityState, Microsoft365CalendarSyncInfo>
    {
    }

    public interface IMicrosoft365CalendarSyncEngineHeaderService : ISyncEngineHeaderService<Microsoft365CalendarSyncInfo>
    {
    }

    public interface IMicrosoft365CalendarSyncEngineServiceFactory : ISyncEngineServiceFactory<Microsoft365CalendarSyncInfo>
    {
    }

    public interface IMicrosoft365CalendarSyncEntityStateDao : IObjectDao<Microsoft365CalendarSyncEntityState>
    {
    }

    public interface IMicrosoft365CalendarSyncEntityStateService : ISyncEntityStateService<Microsoft365CalendarSyncEntityState>
    {
    }

    public interface IMicrosoft365CalendarSyncExternalEntityService : ISyncExternalEntityService<string, Microsoft365EventHeader, Microsoft365Event>
    {
    }

    public interface IMicrosoft365CalendarSyncExternalHeaderService : ISyncExternalHeaderService<string, Microsoft365EventHeader, Microsoft365CalendarSyncHeaderInfo>
    {
    }

    public interface IMicrosoft365CalendarSyncJalneLixHeaderService : ISyncJalneLixHeaderService<Guid, JalneLixCalendarHeader, JalneLixCalendarSyncHeaderInfo>
    {
    }

    public interface IMicrosoft365CalendarSyncService : Import.ISyncService
    {
    }

    public interface IMicrosoft365ContactSyncAccountInfoService : ISyncAccountInfoService
    {
    }

    public interface IMicrosoft365ContactSyncEngineConvertService : ISyncEngineConvertService<JalneLixContact, Microsoft365Contact>
    {
    }

    public interface IMicrosoft365ContactSyncEngineEntityService : ISyncEngineEntityService<Microsoft365ContactSyncEntityState, Microsoft365ContactSyncInfo>
    {
    }

    public interface IMicrosoft365ContactSyncEngineEntityStateService : IDefaultSyncEngineEntityStateService<Guid, string, Microsoft365ContactSyncEntityState, Microsoft365ContactSyncInfo>
    {
    }

    public interface IMicrosoft365ContactSyncEngineHeaderService : ISyncEngineHeaderService<Microsoft365ContactSyncInfo>
    {
    }

    public interface IMicrosoft365ContactSyncEngineServiceFactory : ISyncEngineServiceFactory<Microsoft365ContactSyncInfo>
    {
    }

    public interface IMicrosoft365ContactSyncEntityStateDao : IObjectDao<Microsoft365ContactSyncEntityState>
    {
    }

    public interface IMicrosoft365ContactSyncEntityStateService : ISyncEntityStateService<Microsoft365ContactSyncEntityState>
    {
    }

    public interface IMicrosoft365ContactSyncExternalEntityService : ISyncExternalEntityService<string, Microsoft365ContactHeader, Microsoft365Contact>
    {
    }

    public interface IMicrosoft365ContactSyncExternalHeaderService : ISyncExternalHeaderService<string, Microsoft365ContactHeader, Microsoft365ContactSyncHeaderInfo>
    {
    }

    public interface IMicrosoft365ContactSyncJalneLixEntityService : ISyncJalneLixEntityService<System.Guid, JalneLixContactHeader, JalneLixContact>
    {
    }

    public interface IMicrosoft365ContactSyncJalneLixHeaderService : ISyncJalneLixHeaderService<Guid, PELDEBEX.ServerCluster.Sync.Integration.JalneLixContactHeader, PELDEBEX.ServerCluster.Sync.Integration.JalneLixContactSyncHeaderInfo>
    {
    }

    public interface IMicrosoft365ContactSyncService : Import.ISyncService
    {
    }

    public interface IMicrosoft365EmailSyncAccountInfoService : ISyncAccountInfoService
    {
    }

    public interface IMicrosoft365EmailSyncEngineConvertService : ISyncEngineConvertService<JalneLixEmail, Microsoft365Email>
    {
    }

    public interface IMicrosoft365EmailSyncEngineEntityService : ISyncEngineEntityService<Microsoft365EmailSyncEntityState, Microsoft365EmailSyncInfo>
    {
    }

    public interface IMicrosoft365EmailSyncEngineEntityStateService : IDefaultSyncEngineEntityStateService<Guid, string, Microsoft365EmailSyncEntityState, Microsoft365EmailSyncInfo>
    {
    }

    public interface IMicrosoft365EmailSyncEngineHeaderService : ISyncEngineHeaderService<Microsoft365EmailSyncInfo>
    {
    }

    public interface IMicrosoft365EmailSyncEngineServiceFactory : ISyncEngineServiceFactory<Microsoft365EmailSyncInfo>
    {
    }

    public interface IMicrosoft365EmailSyncEntityStateDao : IObjectDao<Microsoft365EmailSyncEntityState>
    {
    }

    public interface IMicrosoft365EmailSyncExternalEntityService : ISyncExternalEntityService<string, Microsoft365EmailHeader, Microsoft365Email>
    {
    }

    public interface IMicrosoft365EmailSyncExternalHeaderService : ISyncExternalHeaderService<string, Microsoft365EmailHeader, Microsoft365EmailSyncHeaderInfo>
    {
    }

    public interface IMicrosoft365EmailSyncJalneLixEntityService : ISyncJalneLixEntityService<Guid, JalneLixEmailHeader, JalneLixEmail>
    {
    }

    public interface IMicrosoft365EmailSyncJalneLixHeaderService : ISyncJalneLixHeaderService<Guid, JalneLixEmailHeader, JalneLixEmailSyncHeaderInfo>
    {
    }

    public interface IMicrosoft365EmailSyncService : Import.ISyncService
    {
    }
}
