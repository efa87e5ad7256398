/*
 * Manages one Microsoft Graph subscription to an account's contacts on top of the shared
 * subscription base class. Subscribe creates a subscription the first time, renews it once it has
 * expired, and persists the current one on every call. When the account changes, the old
 * subscription is deleted by id. The storage key combines a "contact_" prefix with the account's
 * email address.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using Microsoft.Graph.Models;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public sealed class Microsoft365AccountContactSubscriptionService : Microsoft365AccountSubscriptionBaseService<Subscription>,
        IMicrosoft365AccountContactSubscriptionService
    {

        public Microsoft365AccountContactSubscriptionService(Microsoft365Account microsoft365Account,
            ISyncPersistentService syncPersistentService,
            IMicrosoft365SubscriptionService microsoft365SubscriptionService,
            ISyncAccountEventService syncAccountEventService) : base(microsoft365Account, syncPersistentService, microsoft365SubscriptionService, syncAccountEventService)
        {
        }

        public override string Name => "Microsoft365AccountContactSubscriptionService";

        protected override async Task<Subscription> Subscribe(Guid microsoft365TokenId)
        {

            // With no subscription yet a new one is created. An existing one is renewed only when
            // IsExpired says so, and otherwise it is kept as it is.
            if (m_subscription == null)
            {
                m_subscription = await m_microsoft365SubscriptionService.SubscribeContact(microsoft365TokenId, m_microsoft365Account.EmailAddress);
            }
            else if (IsExpired(m_subscription))
            {
                m_subscription = await m_microsoft365SubscriptionService.RenewSubscription(microsoft365TokenId, m_subscription.Id);
            }

            // Saved on every call, even when nothing was created or renewed.
            await SaveOrUpdateSubscription(m_subscription);

            return m_subscription;
        }

        protected override async Task OnAccountChanged(Microsoft365Token microsoft365Token)
        {
            // The id may be null when no subscription was ever created. The delete call receives
            // it as it is.
            await m_microsoft365SubscriptionService.DeleteSubscription(microsoft365Token, m_subscription?.Id);
        }

        protected override string GetSubscriptionKey()
        {
            // The email address makes the key unique per account, so each account keeps its own
            // stored contact subscription.
            return "contact_" + m_microsoft365Account.EmailAddress;
        }
    }
}
