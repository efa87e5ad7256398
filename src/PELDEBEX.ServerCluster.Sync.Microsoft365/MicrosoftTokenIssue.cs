/*
 * Declares the contracts for syncing contacts, calendar events and email between this cluster and
 * Microsoft 365, using Microsoft Graph model types. Most API services identify the account's
 * credentials by a token Guid, while the account-info service and one delete overload take the
 * full Microsoft365Token object. The component factory builds per-account subscription,
 * JalneLix-subscription and refresh services. Each JalneLix-subscription service is built from the
 * matching subscription service plus an account event service, so those must exist before it is
 * created. The account event service pairs each sync event with a trigger method, which lets
 * components on one account signal each other to sync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// The three kinds of change. They match, lowercased, the default comma-separated changeType
    /// string that IMicrosoft365SubscriptionApiService.Create sends.
    /// </summary>
    public enum ChangeType
    {
        Created,
        Updated,
        Deleted
    }

    /// <summary>
    /// The kinds of synced item, one for each area covered by the subscribe and refresh services
    /// below.
    /// </summary>
    public enum MessageType
    {
        Contact,
        Event,
        Message
    }

    /// <summary>
    /// Extends the shared import state service, typed to Microsoft365EmailSyncEntityState, with one
    /// email-specific linking call.
    /// </summary>
    public interface IMicrosoft365EmailSyncEntityStateService : global::PELDEBEX .ServerCluster.Sync.Import.ISyncEntityStateService<Microsoft365EmailSyncEntityState>
    {
        /// <summary>
        /// Ties a Microsoft 365 message id under the given account address to a JalneLix email id,
        /// and stores the email's timestamp with it.
        /// </summary>
        void LinkedToMicrosoft365Email(string accountEmailAddress, string microsoft365Id, Guid jalneLixEmailId, DateTime emailTimestamp);
    }

    public interface IMicrosoft365JalneLixInfoService
    {
        string JalneLixAddress { get; }

        string NotificationUrl { get; }
    }

    public interface IMicrosoft365JalneLixSubscriptionService
    {
        /// <summary>
        /// The callbacks are keyed by string, and each one receives a batch of MicrosoftHubMessage
        /// items rather than a single message.
        /// </summary>
        Task<bool> ReConnect(Microsoft365JalneLixSubscriptionInfo microsoft365JalneLixSubscriptionInfo, string emailAddress, IDictionary<string, Action<IList<MicrosoftHubMessage>>> callBacks);
    }

    public interface IMicrosoft365SubscriptionApiService
    {
        /// <summary>
        /// Omitting changeType subscribes to all three change kinds, for example
        /// "created,updated,deleted"; pass a shorter comma-separated list to narrow it.
        /// </summary>
        Task<Microsoft.Graph.Models.Subscription> Create(Guid microsoft365TokenId, string resource, MicrosoftClientState microsoftClientState, string changeType = "created,updated,deleted");

        Task<Microsoft.Graph.Models.Subscription> Renew(Guid microsoft365TokenId, string subscriptionId);

        Task Delete(Guid microsoft365TokenId, string subscriptionId);

        /// <summary>
        /// This overload takes the token object itself instead of its Guid, for callers that
        /// already hold it.
        /// </summary>
        Task Delete(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token, string subscriptionId);
    }

    public interface IMicrosoft365SubscriptionService
    {
        /// <summary>
        /// Contact subscriptions are scoped only by mailbox address, while the calendar and email
        /// variants below also need a calendar or mail-folder id.
        /// </summary>
        Task<Microsoft.Graph.Models.Subscription> SubscribeContact(Guid microsoft365TokenId, string emailAddress);

        Task<Microsoft.Graph.Models.Subscription> SubscribeCalendar(Guid microsoft365TokenId, string emailAddress, string calendarId);

        Task<Microsoft.Graph.Models.Subscription> SubscribeEmail(Guid microsoft365TokenId, string emailAddress, string mailFolderId);

        /// <summary>
        /// Same Guid-or-token overload pattern as the API service's Delete methods, repeated here
        /// for renew and delete.
        /// </summary>
        Task<Microsoft.Graph.Models.Subscription> RenewSubscription(Guid microsoft365TokenId, string subscriptionId);

        Task DeleteSubscription(Guid microsoft365TokenId, string subscriptionId);

        Task DeleteSubscription(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token, string subscriptionId);
    }
    /// <summary>
    /// This shape (component base plus no-argument ReconnectEvent and ConnectErrorEvent) is
    /// repeated for contacts and email, so listeners can't tell the cause of an event from its
    /// arguments.
    /// </summary>
    public interface IMicrosoft365AccountCalendarJalneLixSubscriptionService : global::PELDEBEX.ServerCluster.Sync.Import.IDefaultAccountComponentService
    {
        event Action ReconnectEvent;

        event Action ConnectErrorEvent;
    }

    /// <summary>
    /// Collects Microsoft 365 contact ids one at a time and hands them back as a list.
    /// </summary>
    public interface IMicrosoft365AccountContactDeleteItemService
    {
        void AddDeletedItem(string microsoft365Id);

        /// <summary>
        /// Both returns and clears the collected ids in a single call, so each id added before a
        /// call appears in that call's result only once.
        /// </summary>
        IList<string> LoadAllDeletedItemsAndClearList();
    }

    public interface IMicrosoft365AccountContactJalneLixSubscriptionService : global::PELDEBEX.ServerCluster.Sync.Import.IDefaultAccountComponentService
    {
        event Action ReconnectEvent;

        event Action ConnectErrorEvent;
    }

    /// <summary>
    /// Unlike the Guid-keyed API services, every method here takes the full token object.
    /// </summary>
    public interface IMicrosoft365AccountInfoApiService
    {
        Task<Microsoft.Graph.Models.User> GetUser(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token);

        Task<Microsoft.Graph.Models.Contact> GetFirstContact(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token);

        Task<IList<Microsoft.Graph.Models.Calendar>> LoadAllCalendarFolders(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token);

        Task<IList<Microsoft.Graph.Models.MailFolder>> LoadAllMailFolders(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token);
    }
    public interface IMicrosoft365AccountSyncServiceFactory
    {
        Task RefreshMicrosoft365Account(IList<PELDEBEX.ServerCluster.Module.Microsoft365Account> microsoft365Accounts);
    }
    /// <summary>
    /// Builds per-account components. The three JalneLix creators need the matching subscription
    /// service as an argument, so they can only be called after it has been created.
    /// </summary>
    public interface IMicrosoft365AccountComponentServiceFactory
    {
        IMicrosoft365AccountEmailSubscriptionService CreateMicrosoft365AccountSubscriptionService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account);

        IMicrosoft365AccountContactSubscriptionService CreateMicrosoft365AccountContactSubscriptionService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account);

        IMicrosoft365AccountCalendarSubscriptionService CreateMicrosoft365AccountCalendarSubscriptionService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account);

        IMicrosoft365AccountEmailJalneLixSubscriptionService CreateMicrosoft365AccountEmailJalneLixSubscriptionService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account, IMicrosoft365AccountEmailSubscriptionService microsoft365AccountEmailSubscriptionService, IMicrosoft365AccountEventService microsoft365AccountEventService);

        IMicrosoft365AccountContactJalneLixSubscriptionService CreateMicrosoft365AccountContactJalneLixSubscriptionService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account, IMicrosoft365AccountContactSubscriptionService microsoft365AccountContactSubscriptionService, IMicrosoft365AccountEventService microsoft365AccountEventService);

        IMicrosoft365AccountCalendarJalneLixSubscriptionService CreateMicrosoft365AccountCalendarJalneLixSubscriptionService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account, IMicrosoft365AccountCalendarSubscriptionService microsoft365AccountCalendarSubscriptionService, IMicrosoft365AccountEventService microsoft365AccountEventService);

        IMicrosoft365AccountContactRefreshService CreateMicrosoft365AccountContactRefreshService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account);

        IMicrosoft365AccountEmailRefreshService CreateMicrosoft365AccountEmailRefreshService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account);

        IMicrosoft365AccountCalendarRefreshService CreateMicrosoft365AccountCalendarRefreshService(PELDEBEX.ServerCluster.Module.Microsoft365Account microsoft365Account);
    }

    public interface IMicrosoft365AccountEmailJalneLixSubscriptionService : global::PELDEBEX.ServerCluster.Sync.Import.IDefaultAccountComponentService
    {
        event Action ReconnectEvent;

        event Action ConnectErrorEvent;
    }

    /// <summary>
    /// Disposable, so whoever creates it also owns its cleanup.
    /// </summary>
    public interface IMicrosoft365AccountEmailSendService : IDisposable
    {
        void Init();
    }

    /// <summary>
    /// Each event has a matching Trigger method, so any component holding this service can raise a
    /// sync for contacts, calendar or email.
    /// </summary>
    public interface IMicrosoft365AccountEventService
    {
        event Action ContactSyncEvent;

        void TriggerContactSyncEvent();

        event Action CalendarSyncEvent;

        void TriggerCalendarSyncEvent();

        event Action EmailSyncEvent;

        void TriggerEmailSyncEvent();
    }

    public interface IMicrosoft365CalendarApiService
    {
        Task<Microsoft.Graph.Models.Event> Get(Guid tokenId, string id);

        /// <summary>
        /// Both range queries limit the occurrences of one series master to the time window from
        /// start to end.
        /// </summary>
        Task<IList<Microsoft.Graph.Models.Event>> LoadAllChangedOccurrences(Guid tokenId, string seriesMasterId, DateTime start, DateTime end);

        Task<IList<DateTime>> LoadAllOccurrenceDates(Guid tokenId, string seriesMasterId, DateTime start, DateTime end);

        /// <summary>
        /// Pages through every occurrence of the given master, 1000 per page unless pageSize is
        /// given.
        /// </summary>
        Task<IList<Microsoft.Graph.Models.Event>> LoadAllOccurrences(Guid tokenId, Microsoft.Graph.Models.Event seriesMaster, int pageSize = 1000);

        /// <summary>
        /// Finds a single occurrence by its series master, the recurrence time zone and the
        /// occurrence's original start date.
        /// </summary>
        Task<Microsoft.Graph.Models.Event> GetOccurrence(Guid tokenId, string seriesMasterId, string recurrenceTimeZone, DateTime originalStartDate);

        /// <summary>
        /// Creating an event needs a target calendarId; Update locates the event from the event
        /// object alone.
        /// </summary>
        Task<Microsoft.Graph.Models.Event> Save(Guid tokenId, string calendarId, Microsoft.Graph.Models.Event @event);

        Task<Microsoft.Graph.Models.Event> Update(Guid tokenId, Microsoft.Graph.Models.Event @event);

        Task Delete(Guid tokenId, string id);

        Task<IList<Microsoft.Graph.Models.Event>> LoadAllHeaders(Guid tokenId, string calendarId);
    }

    public interface IMicrosoft365ContactApiService
    {
        Task<Microsoft.Graph.Models.Contact> Get(Guid tokenId, string id);

        Task<Microsoft.Graph.Models.Contact> Save(Guid tokenId, Microsoft.Graph.Models.Contact contact);

        Task<Microsoft.Graph.Models.Contact> Update(Guid tokenId, Microsoft.Graph.Models.Contact contact);

        Task Delete(Guid tokenId, string id);

        Task<byte[]> GetPhoto(Guid tokenId, string contactId);

        Task UpdatePhoto(Guid tokenId, string contactId, byte[] photoBytes);

        Task DeletePhoto(Guid tokenId, string contactId);

        /// <summary>
        /// A full header load; LoadChangedHeaders takes a Graph delta link so that it returns only
        /// what changed since the round that produced the link.
        /// </summary>
        Task<Microsoft365SyncApiResult<Microsoft.Graph.Models.Contact>> LoadAllHeaders(Guid tokenId);

        Task<Microsoft365SyncApiResult<Microsoft.Graph.Models.Contact>> LoadChangedHeaders(Guid tokenId, string deltaLink);

    }

    public interface IMicrosoft365EmailApiService
    {
        Task<Microsoft.Graph.Models.Message> Get(Guid tokenId, string id);

        /// <summary>
        /// The initial load is limited to one folder and to messages after syncAfter; later loads
        /// go through a delta link.
        /// </summary>
        Task<Microsoft365SyncApiResult<Microsoft.Graph.Models.Message>> LoadAllHeaders(Guid tokenId, string folderId, DateTime syncAfter);

        Task<Microsoft365SyncApiResult<Microsoft.Graph.Models.Message>> LoadAllChangedHeaders(Guid tokenId, string deltaLink);

        /// <summary>
        /// Sends a Graph Message object directly, whereas IMicrosoft365EmailSendService.SendEmail
        /// works from an .eml file path.
        /// </summary>
        Task SendEmail(Guid microsoft365TokenId, Microsoft.Graph.Models.Message message);
    }

    public interface IMicrosoft365EmailSendService
    {
        Task SendEmail(Guid microsoft365TokenId, string emlFilePath);
    }

    public interface IMicrosoft365SyncTempFolderService
    {
        string GetEmailTempFolderPath(string username);

        /// <summary>
        /// folderPath defaults to null, which lets the caller leave out the folder.
        /// </summary>
        string GetRandomFileNameInFolder(string username, string fileExtension, string folderPath = null);
    }

}
