/*
 * Keeps one Microsoft Graph calendar subscription per configured calendar sync folder, keyed by
 * folder id. Subscribe builds a fresh map from the previous map m_subscription. It keeps unexpired
 * entries, renews expired ones, or creates new ones. It removes each carried-over entry from the
 * old map, so whatever remains there afterwards is outdated. The new map is saved, then the
 * leftovers are deleted from Graph. OnAccountChanged deletes every subscription in the current
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountCalendarSubscriptionService : Microsoft365AccountSubscriptionBaseService<IDictionary<string, Subscription>>, IMicrosoft365AccountCalendarSubscriptionService
    {
        private const string SubscriptionKeyPrefix = "calendar";

        #region [ Constructors ]

        public Microsoft365AccountCalendarSubscriptionService(
            Microsoft365Account microsoft365Account, 
            ISyncPersistentService syncPersistentService, 
            IMicrosoft365SubscriptionService microsoft365SubscriptionService, 
            ISyncAccountEventService syncAccountEventService) 
            : base(microsoft365Account, syncPersistentService, microsoft365SubscriptionService, syncAccountEventService)
        {}

        #endregion

        #region [ IMicrosoft365AccountCalendarSubscriptionService ]

        public override string Name => nameof(IMicrosoft365AccountCalendarSubscriptionService);


        protected override async Task<IDictionary<string, Subscription>> Subscribe(Guid microsoft365TokenId)
        {
            // New map that replaces the previous one; a folder with no working subscription is
            // simply absent from it.
            IDictionary<string, Subscription> subscription = new Dictionary<string, Subscription>();
            var email = m_microsoft365Account.EmailAddress;

            foreach (var syncFolder in m_microsoft365Account.Config.CalendarSyncFolders)
            {
                var key = syncFolder.Id;
                Subscription calendarSubscription = null;

                try
                {
                    // Entries reused or renewed are removed from the old map. For example, with
                    // folders A and B and an old map holding A (unexpired) and C, A is carried
                    // over, B is newly subscribed, and C is left behind to be deleted as outdated.
                    if (m_subscription != null && m_subscription.TryGetValue(key, out var oldSubscription))
                    {
                        if (!IsExpired(oldSubscription))
                        {
                            m_subscription.Remove(key);

                            subscription[key] = oldSubscription;
                            continue;
                        }

                        // A stored null value skips renewal and falls through to a new
                        // subscription. If renewal returns null, the old entry stays in
                        // m_subscription and is later deleted as outdated.
                        if (oldSubscription != null)
                        {
                            calendarSubscription = await m_microsoft365SubscriptionService.RenewSubscription(microsoft365TokenId, oldSubscription.Id);

                            if (calendarSubscription != null)
                                m_subscription.Remove(key);
                        }
                    }

                    if (calendarSubscription == null)
                    {
                        calendarSubscription = await m_microsoft365SubscriptionService.SubscribeCalendar(microsoft365TokenId, email, key);

                        m_logger.LogInformation("Subscribe calendar successfully. {email} - {folderPath} - {folderId}",
                            email, syncFolder.Path, syncFolder.Id);
                    }
                }
                catch (Exception e)
                {
                    // A failure for one folder is logged and leaves that folder out of the map;
                    // the loop continues with the remaining folders.
                    m_logger.LogError(e, "Unable to subscribe calendar from Microsoft Graph");

                    calendarSubscription = null;
                }

                if (calendarSubscription != null)
                {
                    subscription.Add(key, calendarSubscription);
                }
            }

            // The new map is saved before outdated subscriptions are deleted. A failing
            // DeleteSubscription below is not caught here, so it propagates after the save.
            await SaveOrUpdateSubscription(subscription);

            // Remove outdated calendar subscription
            var outdatedSubscriptions = m_subscription?.Values ?? new List<Subscription>();
            // A null previous map yields nothing to delete; entries without an id are skipped.
            foreach (var item in outdatedSubscriptions)
            {
                var id = item?.Id;
                if (string.IsNullOrWhiteSpace(id))
                    continue;

                m_logger.LogInformation("Unsubscribe outdated calendar from Microsoft Graph. {email} - {subscriptionId} ",
                    email, id);

                await m_microsoft365SubscriptionService.DeleteSubscription(microsoft365TokenId, id);
            }

            return subscription;
        }

        /// <summary>
        /// Deletes each subscription in the current map with the given token; entries with blank
        /// ids are skipped and the map itself is left unchanged.
        /// </summary>
        protected override async Task OnAccountChanged(Microsoft365Token microsoft365Token)
        {
            var email = m_microsoft365Account.EmailAddress;
            if (m_subscription != null)
            {
                foreach (var item in m_subscription)
                {
                    var subscriptionId = item.Value?.Id;
                    if (string.IsNullOrWhiteSpace(subscriptionId))
                        continue;

                    m_logger.LogInformation(
                        "Microsoft365Account Microsoft365CalendarSubscriptionService, Unsubscribe calendar from Microsoft Graph. {email} - {subscriptionId}",
                        email, subscriptionId);

                    await m_microsoft365SubscriptionService.DeleteSubscription(microsoft365Token, subscriptionId);
                }
            }
        }


        /// <summary>
        /// The storage key has the form "calendar.&lt;email address&gt;", so each account's
        /// calendar subscriptions are stored separately.
        /// </summary>
        protected override string GetSubscriptionKey()
        {
            return $"{SubscriptionKeyPrefix}.{m_microsoft365Account.EmailAddress}";
        }

        #endregion
    }
}
