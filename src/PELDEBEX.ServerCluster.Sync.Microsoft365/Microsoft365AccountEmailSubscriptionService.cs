/*
 * Keeps one Microsoft Graph change-notification subscription for each configured email sync folder
 * of a Microsoft 365 account, keyed by folder id. Subscribe checks the configured folders against
 * the held dictionary m_subscription. It reuses unexpired entries, renews expired ones or creates
 * new ones, and removes each handled folder from that dictionary. It saves the new dictionary
 * first, then deletes on the remote side whatever is left in the old one, and returns the new one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountEmailSubscriptionService : Microsoft365AccountSubscriptionBaseService<IDictionary<string, Subscription>>, IMicrosoft365AccountEmailSubscriptionService
    {
        public Microsoft365AccountEmailSubscriptionService(Microsoft365Account microsoft365Account, ISyncPersistentService syncPersistentService, IMicrosoft365SubscriptionService microsoft365SubscriptionService, ISyncAccountEventService syncAccountEventService) : base(microsoft365Account, syncPersistentService, microsoft365SubscriptionService, syncAccountEventService)
        {
        }

        public override string Name => "Microsoft365EmailSubscription";

        protected override async Task<IDictionary<string, Subscription>> Subscribe(Guid microsoft365TokenId)
        {
            var subscriptions = new Dictionary<string, Subscription>();

            var emailAddress = m_microsoft365Account.EmailAddress;
            foreach (var emailSyncFolder in m_microsoft365Account.Config.EmailSyncFolders)
            {
                var folderId = emailSyncFolder.Id;
                Subscription? subscription = null;
                try
                {
                    // Each entry taken from m_subscription is removed, so after the loop it holds
                    // only subscriptions that are no longer wanted.
                    if (m_subscription is not null && m_subscription.TryGetValue(folderId, out var existsSubscription))
                    {
                        if (!IsExpired(existsSubscription))
                        {
                            m_subscription.Remove(folderId);
                            subscriptions[folderId] = existsSubscription;
                            continue;
                        }

                        // An expired entry is renewed. If renewal returns null, the old entry
                        // stays in m_subscription to be deleted later, and a fresh subscription is
                        // created below.
                        if (existsSubscription is not null)
                            subscription = await m_microsoft365SubscriptionService.RenewSubscription(microsoft365TokenId, existsSubscription.Id!);
                        if (subscription is not null)
                            m_subscription.Remove(folderId);
                    }

                    if (subscription is null)
                    {
                        subscription = await m_microsoft365SubscriptionService.SubscribeEmail(microsoft365TokenId, emailAddress, folderId);
                        m_logger.LogInformation("Subscribed to mailbox ({EmailAddress}) folder({FolderPath} / {FolderId})", emailAddress, emailSyncFolder.Path, emailSyncFolder.Id);
                    }
                }
                catch (Exception ex)
                {
                    // A failure skips only this folder. Any old entry for it is still in
                    // m_subscription, so it gets deleted after saving.
                    m_logger.LogError(ex, "Subscribe failed.");
                    subscription = null;
                }

                if (subscription is not null)
                    subscriptions.Add(folderId, subscription);
            }

            // Saving happens before the deletions, so the stored set already holds the new
            // subscriptions if a delete below throws.
            await SaveOrUpdateSubscription(subscriptions);

            // For example, with configured folders A and B and held entries A (unexpired) and C, A
            // is reused, B is newly subscribed and C is deleted here.
            var removed = m_subscription?.Values ?? [];
            foreach (var subscription in removed)
            {
                var subscriptionId = subscription?.Id;
                if (!string.IsNullOrWhiteSpace(subscriptionId))
                {
                    m_logger.LogInformation("Unsubscribed from mailbox ({EmailAddress}) subscription({subscriptionId})", emailAddress, subscriptionId);
                    await m_microsoft365SubscriptionService.DeleteSubscription(microsoft365TokenId, subscriptionId);
                }
            }

            return subscriptions;
        }

        /// <summary>
        /// Deletes each held subscription with a non-blank id using the given token, and leaves the
        /// dictionary itself unchanged.
        /// </summary>
        protected override async Task OnAccountChanged(Microsoft365Token microsoft365Token)
        {
            var emailAddress = m_microsoft365Account.EmailAddress;
            if (m_subscription is not null)
            {
                foreach (var item in m_subscription)
                {
                    var subscriptionId = item.Value?.Id;
                    if (string.IsNullOrWhiteSpace(subscriptionId))
                        continue;

                    m_logger.LogInformation("Unsubscribed from mailbox ({EmailAddress}) folder({subscriptionId})", emailAddress, subscriptionId);
                    await m_microsoft365SubscriptionService.DeleteSubscription(microsoft365Token, subscriptionId);
                }
            }
        }

        protected override string GetSubscriptionKey()
        {
            // One key per account email address, built with the email subscription prefix.
            return $"{SyncSubscriptionConstant.EMAIL_SUBSCRIPTION_PREFIX}{m_microsoft365Account.EmailAddress}";
        }
    }
}
