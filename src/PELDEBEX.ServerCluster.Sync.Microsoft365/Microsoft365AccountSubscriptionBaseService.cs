/*
 * Persists and renews one subscription object of type T for a single Microsoft 365 account.
 * Initialize loads any stored copy from the sync persistent store, Run replaces it with whatever
 * the derived Subscribe returns, and an account-delete event clears the stored record and calls
 * OnAccountChanged. All three paths take the same one-slot semaphore, so they never touch
 * m_subscription or the store at the same time. Derived classes supply the storage key, the
 * Subscribe and delete logic, and call SaveOrUpdateSubscription to write a changed subscription
 * back.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Graph.Models;
using Microsoft.Graph.Users.Item.Contacts.Delta;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public abstract class Microsoft365AccountSubscriptionBaseService<T> : IMicrosoft365AccountSubscriptionBaseService
    where T : class
    {
        #region  Constructor And Protected Field 
        private readonly ISyncPersistentService m_syncPersistentService;
        private readonly ISyncAccountEventService m_syncAccountEventService;
        protected readonly ILogger m_logger;
        protected readonly Microsoft365Account m_microsoft365Account;
        protected readonly IMicrosoft365SubscriptionService m_microsoft365SubscriptionService;
        /// <summary>
        /// Null until Initialize or Run assigns it, and set back to null after the account is
        /// deleted, even though T is declared non-nullable.
        /// </summary>
        protected T m_subscription;

        /// <summary>
        /// Initial and maximum count of 1 make this a mutual-exclusion lock shared by Initialize,
        /// Run and the delete handler.
        /// </summary>
        private readonly SemaphoreSlim m_semaphoreSlim;

        public abstract string Name { get;}

        protected abstract Task<T?> Subscribe(Guid microsoft365TokenId);

        protected abstract Task OnAccountChanged(Microsoft365Token microsoft365Token);

        protected abstract string GetSubscriptionKey();

        protected Microsoft365AccountSubscriptionBaseService(Microsoft365Account microsoft365Account, ISyncPersistentService syncPersistentService, IMicrosoft365SubscriptionService microsoft365SubscriptionService, ISyncAccountEventService syncAccountEventService) 
        {
            m_syncPersistentService = syncPersistentService;
            m_syncAccountEventService = syncAccountEventService;
            m_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

            m_microsoft365Account = microsoft365Account;
            m_microsoft365SubscriptionService = microsoft365SubscriptionService;

            m_semaphoreSlim = new SemaphoreSlim(1, 1);
        }
        #endregion

        #region IMicrosoft365AccountSubscriptionBaseService Impliment
        public int Index => 0;

        public bool AutoSync => true;

        public TimeSpan Interval => TimeSpan.FromSeconds(10);

        public async Task Initialize()
        {
            await m_semaphoreSlim.WaitAsync();
            try
            {
                // A failed load is logged and swallowed, so the field keeps its previous value,
                // which is null on first use.
                m_subscription= await GetSubscription();

            }
            catch(Exception ex)
            {
                m_logger.LogError(ex, "Failed to initialize Subscribe");
            }
            finally
            {
                m_semaphoreSlim.Release();
            }


            // The handler is attached after the lock is released and even when the load failed;
            // Dispose detaches it.
            m_syncAccountEventService.AccountChangedEvent += OnMicrosoft365AccountChangedEvent;
        }

        public async Task Run(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
        {
            // If the token is already cancelled this throws before the try, so nothing is logged
            // and Release is correctly skipped.
            await m_semaphoreSlim.WaitAsync(token);
            try
            {
                var userId = m_microsoft365Account.Token.Id;

                // The result replaces the field even when Subscribe returns null.
                m_subscription = await Subscribe(userId);
               
            }
            catch(Exception ex)
            {
                m_logger.LogError(ex, "Failed to Subscribe");
            }
            finally
            {
                m_semaphoreSlim.Release();
            }
        }

        public Task Dispose()
        {
            m_syncAccountEventService.AccountChangedEvent -= OnMicrosoft365AccountChangedEvent;
            return Task.CompletedTask;
        }
        #endregion

        #region ISyncAccountEventService Impliment
        /// <summary>
        /// Runs as async void, so every failure must be caught inside; only a Delete of the account
        /// whose Id matches this service's account is handled.
        /// </summary>
        private async void OnMicrosoft365AccountChangedEvent(object? sender, AccountChangedEventArgs e)
        {
            if (e.Account is Microsoft365Account microsoft365Account && e.OperationType == OperationType.Delete
                && microsoft365Account.Id== m_microsoft365Account.Id)
            {
                await m_semaphoreSlim.WaitAsync();
                try
                {
                    // The stored record goes first, so if OnAccountChanged throws, the record is
                    // already gone but m_subscription is not cleared.
                    await m_syncPersistentService.DeletePersistentData(GetSubscriptionKey());

                    var microsoft365Token = microsoft365Account.Token;
                    await OnAccountChanged(microsoft365Token);

                    m_subscription = null;
                }
                catch(Exception ex)
                {
                    m_logger.LogError(ex, "Failed to handle account delete");
                }
                finally
                {
                    m_semaphoreSlim.Release();
                }
            }
        }
        #endregion

        #region ISyncPersistentService Impliment
        private async Task<T?> GetSubscription()
        {
            var key = GetSubscriptionKey();

            var (message, version) = await m_syncPersistentService.GetPersistentData(key);
            // Version 0 means nothing is stored for this key, so null is returned without parsing
            // the message.
            if (version == 0) 
                return null;
            var subscription = message.FromJson<T>();
            return subscription;
        }

        protected async Task SaveOrUpdateSubscription(T subscription)
        {
            if (subscription is not null)
            {
                var key = GetSubscriptionKey();

                var (persistentData, version) = await m_syncPersistentService.GetPersistentData(key);

                // Writes only when the serialized JSON differs from the stored string, passing the
                // version just read.
                if ($"{subscription.ToJson()}" != persistentData)
                {
                    await m_syncPersistentService.UpdatePersistentData(key, $"{subscription.ToJson()}", version, false);
                }
            }
        }
        #endregion

        #region  General Method
        /// <summary>
        /// A missing subscription or expiry counts as expired; for example an expiry 30 minutes
        /// ahead returns true, while one 2 hours ahead returns false.
        /// </summary>
        protected bool IsExpired(Microsoft.Graph.Models.Subscription? subscription)
        {
            var expiration = subscription?.ExpirationDateTime;
            if(!expiration.HasValue)
            {
                return true;
            }
            // Less than 1 hour left counts as expired
            if(expiration.Value.UtcDateTime< DateTime.UtcNow.AddHours(1) )
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
