// The service contracts of the Microsoft 365 sync engine (PELDEBEX.ServerCluster.Sync.Microsoft365), written from their
// implementations and callers: each names the engine contract that its class fills for one kind.
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using System;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Sync.Import;
    using PELDEBEX.ServerCluster.Sync.Integration;

    /// <summary>
    /// Account-level sync contract, built on IDefaultAccountSyncService rather than on the per-kind
    /// ISyncService.
    /// </summary>
    public interface IMicrosoft365AccountSyncService : IDefaultAccountSyncService { }

    /// <summary>
    /// Base of the email, contact and calendar subscription contracts; it adds no members to
    /// IDefaultAccountComponentService, so a subscription component is an ordinary account
    /// component.
    /// </summary>
    public interface IMicrosoft365AccountSubscriptionBaseService : IDefaultAccountComponentService { }

    /// <summary>
    /// Adds nothing to the common IMonitor contract from PELDEBEX.Utils.Common.
    /// </summary>
    public interface IMicrosoft365AccountMonitor : PELDEBEX.Utils.Common.IMonitor { }

    /// <summary>
    /// Contact counterpart of the email state service, typed on Microsoft365ContactSyncEntityState.
    /// </summary>
    public interface IMicrosoft365ContactSyncEntityStateService : ISyncEntityStateService<Microsoft365ContactSyncEntityState> { }

    /// <summary>
    /// ISyncService and ISyncAccountInfoService are not generic, so these empty interfaces are the
    /// only types that separate the email services from the contact and calendar ones.
    /// </summary>
    public interface IMicrosoft365EmailSyncService : ISyncService { }

    public interface IMicrosoft365EmailSyncAccountInfoService : ISyncAccountInfoService { }

    public interface IMicrosoft365EmailSyncEngineServiceFactory : ISyncEngineServiceFactory<Microsoft365EmailSyncInfo> { }

    public interface IMicrosoft365EmailSyncEngineHeaderService : ISyncEngineHeaderService<Microsoft365EmailSyncInfo> { }

    public interface IMicrosoft365EmailSyncEngineEntityService : ISyncEngineEntityService<Microsoft365EmailSyncEntityState, Microsoft365EmailSyncInfo> { }

    /// <summary>
    /// Guid is the application-side id and string the Microsoft 365 id; the email header and entity
    /// services below use the same pair.
    /// </summary>
    public interface IMicrosoft365EmailSyncEngineEntityStateService : IDefaultSyncEngineEntityStateService<Guid, string, Microsoft365EmailSyncEntityState, Microsoft365EmailSyncInfo> { }

    public interface IMicrosoft365EmailSyncEngineConvertService : ISyncEngineConvertService<JalneLixEmail, Microsoft365Email> { }

    /// <summary>
    /// Microsoft365EmailSyncEntityStateService takes this DAO in its constructor and passes it to
    /// its base; LinkedToMicrosoft365Email saves new rows through the base's DAO field.
    /// </summary>
    public interface IMicrosoft365EmailSyncEntityStateDao : IObjectDao<Microsoft365EmailSyncEntityState> { }

    /// <summary>
    /// JalneLixEmailHeader compares by its base fields alone, so two email headers with equal base
    /// fields count as the same.
    /// </summary>
    public interface IMicrosoft365EmailSyncJalneLixHeaderService : ISyncJalneLixHeaderService<Guid, JalneLixEmailHeader, JalneLixEmailSyncHeaderInfo> { }

    public interface IMicrosoft365EmailSyncJalneLixEntityService : ISyncJalneLixEntityService<Guid, JalneLixEmailHeader, JalneLixEmail> { }

    public interface IMicrosoft365EmailSyncExternalHeaderService : ISyncExternalHeaderService<string, Microsoft365EmailHeader, Microsoft365EmailSyncHeaderInfo> { }

    public interface IMicrosoft365EmailSyncExternalEntityService : ISyncExternalEntityService<string, Microsoft365EmailHeader, Microsoft365Email> { }

    /// <summary>
    /// Refresh is an async account component, while the subscription service below derives from the
    /// non-async component contract.
    /// </summary>
    public interface IMicrosoft365AccountEmailRefreshService : IDefaultAccountAsyncComponentService { }

    public interface IMicrosoft365AccountEmailSubscriptionService : IMicrosoft365AccountSubscriptionBaseService { }

    public interface IMicrosoft365ContactSyncService : ISyncService { }

    public interface IMicrosoft365ContactSyncAccountInfoService : ISyncAccountInfoService { }

    public interface IMicrosoft365ContactSyncEngineServiceFactory : ISyncEngineServiceFactory<Microsoft365ContactSyncInfo> { }

    public interface IMicrosoft365ContactSyncEngineHeaderService : ISyncEngineHeaderService<Microsoft365ContactSyncInfo> { }

    public interface IMicrosoft365ContactSyncEngineEntityService : ISyncEngineEntityService<Microsoft365ContactSyncEntityState, Microsoft365ContactSyncInfo> { }

    public interface IMicrosoft365ContactSyncEngineEntityStateService : IDefaultSyncEngineEntityStateService<Guid, string, Microsoft365ContactSyncEntityState, Microsoft365ContactSyncInfo> { }

    public interface IMicrosoft365ContactSyncEngineConvertService : ISyncEngineConvertService<JalneLixContact, Microsoft365Contact> { }

    public interface IMicrosoft365ContactSyncEntityStateDao : IObjectDao<Microsoft365ContactSyncEntityState> { }

    /// <summary>
    /// JalneLixContactHeader also compares and hashes its EmailAddresses list, so a change to a
    /// contact's addresses yields an unequal header even when the base fields match.
    /// </summary>
    public interface IMicrosoft365ContactSyncJalneLixHeaderService : ISyncJalneLixHeaderService<Guid, JalneLixContactHeader, JalneLixContactSyncHeaderInfo> { }

    public interface IMicrosoft365ContactSyncJalneLixEntityService : ISyncJalneLixEntityService<Guid, JalneLixContactHeader, JalneLixContact> { }

    public interface IMicrosoft365ContactSyncExternalHeaderService : ISyncExternalHeaderService<string, Microsoft365ContactHeader, Microsoft365ContactSyncHeaderInfo> { }

    /// <summary>
    /// Microsoft 365 contacts are addressed by string ids, the same key type that emails and events
    /// use.
    /// </summary>
    public interface IMicrosoft365ContactSyncExternalEntityService : ISyncExternalEntityService<string, Microsoft365ContactHeader, Microsoft365Contact> { }

    public interface IMicrosoft365AccountContactRefreshService : IDefaultAccountAsyncComponentService { }

    public interface IMicrosoft365AccountContactSubscriptionService : IMicrosoft365AccountSubscriptionBaseService { }
}
